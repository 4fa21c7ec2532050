using System;

namespace Utils
{
    public static class Hash
    {
        /// <summary>
        /// The MD5 of the bytes as lower-case hex.
        /// </summary>
        public static string MD5(byte[] data)
        {
            return Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(data));
        }
    }
}
