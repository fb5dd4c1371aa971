/*
 * The exception thrown when compiling C# source fails, carrying a message.
 */
using System;

namespace AlraLio.Engine.Code.CSharp.Exceptions
{
    public class CSharpCodeCompilationException : Exception
    {
        public CSharpCodeCompilationException(string message) : base(message)
        {
        }
    }
}
