/*
 * Thrown by the handler when a send is cancelled; it wraps the original cancellation exception.
 */
using System;

namespace AlraLio.Engine.Http
{
    public class HttpRequestTimeoutException : Exception
    {
        public HttpRequestTimeoutException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
