using System;

namespace AlraLio.Core.Common.Exceptions
{
    /// <summary>
    /// Exceção genérica para resources não encontrados, seja em um serviço ou em um repositório
    /// </summary>
    public class NotFoundException : ApplicationException
    {
        /// <summary>
        /// Base class for missing-resource errors, which lets callers catch ServerNotFoundException
        /// as well.
        /// </summary>
        public NotFoundException(string message) : base(message)
        {
        }

        public NotFoundException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
