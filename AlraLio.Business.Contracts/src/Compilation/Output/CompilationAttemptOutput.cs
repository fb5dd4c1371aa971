/*
 * Holds the outcome of a compilation attempt as a success flag plus its own list of messages,
 * copied from the list given to the constructor.
 */
using System.Collections.Generic;

namespace AlraLio.Business.Contracts.Compilation.Output
{
    /// <summary>
    /// Saída da entrada de uma compilação.
    /// </summary>
    public class CompilationAttemptOutput
    {
        public bool IsCompilationSuccessful { get; private set; }
        public List<string> CompilationMessages { get; private set; }

        public CompilationAttemptOutput(bool isCompilationSuccessful, List<string> compilationMessages)
        {
            this.CompilationMessages = new List<string>();
            IsCompilationSuccessful = isCompilationSuccessful;
            // The items are copied into a new list, so later changes to the caller's list do not
            // show here; a null list makes AddRange throw ArgumentNullException.
            CompilationMessages.AddRange(compilationMessages);
        }
    }
}
