/*
 * Appends an extension, adding a leading dot if it is missing: CombineWithExtension("dll", "out",
 * "Foo") joins out with Foo.dll. Any existing extension is kept, so Foo.cs becomes Foo.cs.dll.
 */
using System;

namespace AlraLio.Engine.Code.CSharp.Wrappers
{
    public static class PathWrapper
    {
        public static string AddExtension(string path, string extension)
        {
            if (!extension.StartsWith("."))
                extension = "." + extension;

            return path + extension;
        }

        public static string CombineWithExtension(string extension, params string[] paths)
        {
            return AddExtension(System.IO.Path.Combine(paths), extension);
        }
    }
}
