using System;
using System.IO;
using Xunit;

namespace JKVIPSP.Tests
{
    public class MD5CodeTests
    {
        [Fact]
        public void GetMD5HashFromFile_hashes_a_file_and_fails_on_a_missing_one()
        {
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, "abc");
            // WriteAllText adds no BOM here, so the file is the three bytes abc, whose MD5 is this
            // lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new MD5Code().GetMD5HashFromFile(fileName));

            File.Delete(fileName);
            // Assert.Throws matches the exact type, so the failure must surface as a plain
            // Exception.
            Exception ex = Assert.Throws<Exception>(() => new MD5Code().GetMD5HashFromFile(fileName));
            Assert.StartsWith("GetMD5HashFromFile() fail", ex.Message);
        }

        [Fact]
        public void decrypt_gives_back_what_encrypt_changed()
        {
            MD5Code md5 = new MD5Code();
            string text = "极客视频 JKVIPSP 1.0";
            string secret = md5.encrypt(text, 7);
            Assert.NotEqual(text, secret);
            Assert.Equal(text, md5.decrypt(secret, 7));
        }
    }
}
