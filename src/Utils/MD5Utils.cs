using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ElnoFen.Utils
{
    public class MD5Utils
    {
        public static MD5 md5Hash = MD5.Create();

        //Get MD5 input string
        public static string GetMd5Hash(string input)
        {
            // Convert the input string to a byte array and compute the hash.
            // The shared instance is not thread-safe, so one thread at a time uses it.
            byte[] data;
            lock (md5Hash)
            {
                data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            }

            // Create a new Stringbuilder to collect the bytes and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data  and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        //Verifies that a hash matches a string.
        public static bool VerifyMd5Hash(string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetMd5Hash(input);

            // Create a StringComparer an comare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


    }
}
