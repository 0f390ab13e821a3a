/*
 * Hashing helper. getMD5 returns a string's MD5 as 32 lowercase hex characters, and two entry
 * points in the native renrensign.dll are declared here.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Authentication;

namespace barrage.utils
{
    class RRMD5Helper
    {
        [DllImport("renrensign.dll", EntryPoint = "getSig")]
        public static extern String getSig(String[] ss, int length, string userSecretKey);

        [DllImport("renrensign.dll", EntryPoint = "freeSig")]
        public static extern void freeSig(String sign);

        public static string getMD5(string myString)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // Encoding.Default depends on the runtime and the system, so non-ASCII input may give
            // different bytes and hashes on different machines.
            byte[] fromData = Encoding.Default.GetBytes(myString);
            byte[] targetData = md5.ComputeHash(fromData);
            string byte2String = null;

            for (int i = 0; i < targetData.Length; i++)
            {
                // x2 pads each byte to two digits, so 10 becomes 0a and the 16 hash bytes always
                // give 32 characters, even for empty input.
                byte2String += targetData[i].ToString("x2");
            }
            return byte2String;
        }
    }
}
