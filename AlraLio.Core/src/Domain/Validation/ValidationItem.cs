/*
 * Records one check: the path it concerns, whether it passed and an optional message. Both
 * constructors reject a null path, but an empty one is allowed.
 */
using System;

namespace AlraLio.Core.Domain.Validation
{
    public class ValidationItem
    {
        public string Path { get; set; }

        public bool IsValid { get; set; }

        public string Message { get; set; }

        public ValidationItem(string path, bool isValid) {
            this.Path = path ?? throw new ArgumentNullException(nameof(path));
            this.IsValid = isValid;
        }

        public ValidationItem(string path, bool isValid, string message) {
            this.Path = path ?? throw new ArgumentNullException(nameof(path));
            this.IsValid = isValid;
            this.Message = message;
        }
    }
}
