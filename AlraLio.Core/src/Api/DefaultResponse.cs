/*
 * Wraps an API reply as a message, optional data and a list of errors, where success is simply the
 * absence of errors; the factories produce either a success carrying data or a failure carrying
 * error entries.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Core.Api
{
    public class DefaultResponse
    {
        /// <summary>
        /// Success leaves Errors null, so any response built there reports success.
        /// </summary>
        public bool IsSuccess => Errors.IsNullOrEmpty();
        public string Message { get; set; }
        public IEnumerable<ErrorResponse> Errors { get; set; }
        public object Data { get; set; }

        public static DefaultResponse Success(string message, object data = null)
        {
            return new DefaultResponse
            {
                Message = message,
                Data = data
            };
        }

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward; an exception
        /// wrapping one inner exception yields two ErrorResponse entries.
        /// </summary>
        public static DefaultResponse Failed(string message, Exception error)
        {
            var errors = new List<ErrorResponse>();
            errors.Add(new ErrorResponse(error.Message));

            Exception innerException = error.InnerException;
            while (innerException != null)
            {
                errors.Add(new ErrorResponse(innerException.Message));
                innerException = innerException.InnerException;
            }

            return new DefaultResponse
            {
                Message = message,
                Errors = errors,
                Data = null
            };
        }

        /// <summary>
        /// The same text becomes both the response message and its single error, so IsSuccess is
        /// false.
        /// </summary>
        public static DefaultResponse Failed(string message)
        {
            return new DefaultResponse
            {
                Message = message,
                Errors = new List<ErrorResponse>
                {
                    new ErrorResponse(message)
                },
                Data = null
            };
        }
    }
}
