/*
 * Holds one error message and, optionally, an inner exception message; DefaultResponse.Failed
 * fills only Message.
 */
namespace AlraLio.Core.Api
{
    public class ErrorResponse
    {
        protected ErrorResponse() { }
        public ErrorResponse(string errorMessage) => Message = errorMessage;
        public ErrorResponse(string errorMessage, string innerExceptionMessage) : this(errorMessage) =>
            InnerExceptionMessage = innerExceptionMessage;
        public string Message { get; set; }
        public string InnerExceptionMessage { get; set; }
    }
}
