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

                FileStream file = new FileStream(fileName, System.IO.FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }
        public string encrypt(string arg1, int arg2)
        {
            char[] chrArray1 = arg1.ToCharArray();
            int num1 = 2031709749 + arg2;
            for (int num2 = 0; num2 < chrArray1.Length; num2++)
            {
                byte num3 = (byte)((chrArray1[num2] & byte.MaxValue) ^ num1++);
                byte num4 = (byte)((chrArray1[num2] >> 8) ^ num1++);
                byte num5 = num4;
                num4 = num3;
                num3 = num5;
                chrArray1[num2] = (char)(num4 << 8 | num3);
            }
            return string.Intern(new string(chrArray1));
        }

        public string decrypt(string arg1, int arg2)
        {
            char[] chrArray1 = arg1.ToCharArray();
            int num1 = 2031709749 + arg2;
            for (int num2 = 0; num2 < chrArray1.Length; num2++)
            {
                byte num3 = (byte)(chrArray1[num2] & byte.MaxValue);
                byte num4 = (byte)(chrArray1[num2] >> 8);
                byte num5 = num4;
                num4 = num3;
                num3 = num5;
                num3 = (byte)(num3 ^ num1++);
                num4 = (byte)(num4 ^ num1++);
                chrArray1[num2] = (char)(num4 << 8 | num3);
            }
            return string.Intern(new string(chrArray1));
        }
    }
}
