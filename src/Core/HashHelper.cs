using System;
using System.Security.Cryptography;
using System.Text;

namespace Core
{
    public static class HashHelper
    {
        /// <summary>
        /// The SHA-256 hash of the text's UTF-8 bytes, as lower-case hex.
        /// </summary>
        public static string ComputeHash(string text)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }
    }
}
