/*
 * The immutable outcome of a compile check: a success flag and a message list, which must not be
 * null but may be empty.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Engine.Code.CSharp.Internal
{
    public class CSharpCodeCompilationAttempt : ICSharpCodeCompilationAttempt
    {
        public CSharpCodeCompilationAttempt(bool isCompilationSuccessful, IEnumerable<string> compilationMessages)
        {
            IsCompilationSuccessful = isCompilationSuccessful;
            // The flag is not checked against the messages, so a failed attempt may carry no
            // message.
            CompilationMessages = compilationMessages ?? throw new ArgumentNullException(nameof(compilationMessages));
        }

        public bool IsCompilationSuccessful { get; private set; }
        public IEnumerable<string> CompilationMessages { get; private set; }
    }
}
