/*
 * GraphQL execution error whose three constructors mirror the base ones and each set the code to
 * OBSOLETE, so clients can tell these errors apart by code.
 */
using System;
using System.Collections;

namespace AlraLio.Providers.GraphQL.Errors
{
    public class ObsoleteExecutionError : global::GraphQL.ExecutionError
    {
        private const string OBSOLETE_CODE = "OBSOLETE";

        public ObsoleteExecutionError(string message) : base(message)
        {
            Code = OBSOLETE_CODE;
        }

        public ObsoleteExecutionError(string message, IDictionary data) : base(message, data)
        {
            Code = OBSOLETE_CODE;
        }

        public ObsoleteExecutionError(string message, Exception exception) : base(message, exception)
        {
            Code = OBSOLETE_CODE;
        }
    }
}
