/*
 * Hashes text to the MD5 digest of its UTF-8 bytes. Each of the 16 digest bytes becomes two
 * lowercase hex digits, so the result is always 32 characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace UploadOperationLogic
{
    public static class GlobalFun
    {
        /// <summary>
        /// MD5 加密：UTF-8 字节的 MD5，小写十六进制（32 位）
        /// </summary>
        public static string MD5Encrypt(string strText)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(strText)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
