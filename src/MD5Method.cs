/*
 * Returns the MD5 hash of a string, taken over its bytes in the system default encoding, as 32
 * lowercase hex characters.
 */
using System;
using System.Security.Cryptography;

namespace SOLROTIA
{
    class MD5Method
    {
        public static string Encrypto(string str)
        { 
            MD5 md5Hasher = new MD5CryptoServiceProvider();
            byte[] data =System.Text.Encoding.Default.GetBytes(str);
            byte[] sData = md5Hasher.ComputeHash(data);
            string s = "";
            for (int i = 0; i < sData.Length; i++)
                s += System.Convert.ToString(sData[i], 16).PadLeft(2, '0');
            return s;


        }
    }
}
