/*
 * Computes lowercase hex MD5 digests of files, and provides a reversible character scrambling pair
 * keyed by an integer.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace JKVIPSP
{
    public class MD5Code
    {
        /// <summary>
        /// 获取文件的hash码
        /// </summary>
        /// <param name="fileName">默认文件名</param>
        public string GetMD5HashFromFile(string fileName)
        {
            try
            {

                // FileMode.Open throws if the file is missing. Any failure is rethrown as a plain
                // Exception that carries only the original message.
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < retVal.Length; i++)
                {
                    // "x2" turns each of the 16 digest bytes into two lowercase hex digits, for 32
                    // characters in total. For example, byte 0x0A becomes "0a".
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }
        public string encrypt(string text, int key)
        {
            char[] chars = text.ToCharArray();
            // The mask advances twice per character, so each character gets its own pair of mask
            // values. Only their low 8 bits count after the byte casts.
            int mask = 2031709749 + key;
            for (int i = 0; i < chars.Length; i++)
            {
                // The character's low and high bytes are XORed with successive mask values and
                // then swapped in position.
                byte low = (byte)((chars[i] & byte.MaxValue) ^ mask++);
                byte high = (byte)((chars[i] >> 8) ^ mask++);
                chars[i] = (char)(low << 8 | high);
            }
            return string.Intern(new string(chars));
        }

        public string decrypt(string text, int key)
        {
            char[] chars = text.ToCharArray();
            int mask = 2031709749 + key;
            for (int i = 0; i < chars.Length; i++)
            {
                // This undoes encrypt: the incoming high byte holds the scrambled low byte, so it
                // takes the first mask value, and the swap restores the order. The same key is
                // required.
                byte high = (byte)((chars[i] >> 8) ^ mask++);
                byte low = (byte)((chars[i] & byte.MaxValue) ^ mask++);
                chars[i] = (char)(low << 8 | high);
            }
            return string.Intern(new string(chars));
        }
    }
}
