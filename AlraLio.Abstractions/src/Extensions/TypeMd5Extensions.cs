using System;
using System.Security.Cryptography;
using System.Text;

namespace AlraLio.Abstractions.Extensions
{
    public static class TypeMd5Extensions
    {
        /// <summary>
        /// MD5 of the type's full name as 32 lowercase hex characters; the assembly version is left
        /// out, so the value stays the same across releases.
        /// </summary>
        public static string ToMd5String(this Type type)
            => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(type.FullName)));
    }
}
