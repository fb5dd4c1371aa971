using System;
using AlraLio.Domain.Activities.Http.Engine;

namespace AlraLio.Domain.Activities.Soap.Engine
{
    public partial class SoapRequestsActivityEngine
    {
        /// <summary>
        /// True when the host name could not be resolved, at any depth of the inner exceptions
        /// (the same rule as the HTTP requests engine).
        /// </summary>
        private static bool IsServerNotFound(Exception exception) => HttpRequestsActivityEngine.IsServerNotFound(exception);
    }
}
