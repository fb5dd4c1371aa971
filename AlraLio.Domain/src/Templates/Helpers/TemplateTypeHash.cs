/*
 * Hashes a Type with ToMd5String for Template.TypeHash. Equal recomputes the hash and compares the
 * strings exactly, so stored hashes match only while ToMd5String gives the same text for that
 * type.
 */
using System;
using AlraLio.Abstractions.Extensions;

namespace AlraLio.Domain.Templates.Helpers
{
    public static class TemplateTypeHash
    {
        public static string Get(Type t) 
            => t.ToMd5String();

        public static string Get<T>() 
            => Get(typeof(T));

        public static bool Equal(string value, Type t) 
            => value == Get(t);

        public static bool Equal<T>(string value) 
            => Equal(value, typeof(T));
    }
}
