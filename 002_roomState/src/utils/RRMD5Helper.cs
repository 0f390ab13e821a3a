/*
 * Produces lowercase hex MD5 digests of UTF-8 text. getSigMD5, which the request builder calls,
 * hashes the signing string with the user's secret key appended. The two extern entries declare
 * native functions from renrensign.dll, which are resolved only when first called.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;

namespace roomState.utils
{
    class RRMD5Helper
    {
        [DllImport("renrensign.dll", EntryPoint = "getSig")]
        public static extern string getSig(string[] ss, int length, string userSecretKey);

        [DllImport("renrensign.dll", EntryPoint = "freeSig")]
        public static extern void freeSig(string sign);

        public static string getMD5(string myString)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            //这里的myString是一个string类型的变量，存放需要进行MD5加密的字符串
            byte[] valueArray = System.Text.Encoding.UTF8.GetBytes(myString); //将需要加密的字符串myString转换成字节数组valueArray
            byte[] md5Array = md5.ComputeHash(valueArray);   //利用MD5进行工作，得到加密后的字符串数组md5Array
            // Starts as null; appending to null yields the appended text, so 16 digest bytes at
            // two hex digits each give a 32-character string.
            string strMD5 = null;
            for (int i = 0; i < md5Array.Length; i++)
            {
                /*对得到的加密后的字符串数组进行循环，由于里面得到的字节类型，需要转换成类似C语言中十六进制的0x12，但在C#中表示为0x12可显示为12*/
                strMD5 += md5Array[i].ToString("x2");
            }
            return strMD5;
        }

        public static string getSigMD5(String myString,string secret_key) 
        {
            // The secret is appended with no separator: for "a=1" and key "k", the hashed text is
            // "a=1k".
            String newString = myString + secret_key;
            MD5 md5 = new MD5CryptoServiceProvider();
            //这里的myString是一个string类型的变量，存放需要进行MD5加密的字符串
            byte[] valueArray = System.Text.Encoding.UTF8.GetBytes(newString); //将需要加密的字符串myString转换成字节数组valueArray
            byte[] md5Array = md5.ComputeHash(valueArray);   //利用MD5进行工作，得到加密后的字符串数组md5Array
            string strMD5 = null;
            for (int i = 0; i < md5Array.Length; i++)
            {
                /*对得到的加密后的字符串数组进行循环，由于里面得到的字节类型，需要转换成类似C语言中十六进制的0x12，但在C#中表示为0x12可显示为12*/
                strMD5 += md5Array[i].ToString("x2");//ToString("x2")十六进制表示法。
            }
            return strMD5;
        }
    }
}
