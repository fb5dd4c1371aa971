/*
 * Groups ValidationItems and derives its state from them. IsValid is true when every item passed,
 * so a result with no items counts as valid. Errors and ErrorsMessage look only at failed items,
 * and their messages are joined by newlines. Combine returns a new result and leaves both inputs
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace AlraLio.Core.Domain.Validation
{
    public class ValidationResult
    {
        public bool IsValid {
            get { return Items.All(x => x.IsValid); }
        }

        /// <summary>
        /// Holds the sequence given to the constructor as is, and enumerates it again on each
        /// IsValid or Errors access.
        /// </summary>
        public IEnumerable<ValidationItem> Items { get; }

        public IEnumerable<ValidationItem> Errors {
            get {
                return Items.Where(x => !x.IsValid).ToList();
            }
        }

        public string ErrorsMessage {
            get {
                if (!Errors.Any()) {
                    return String.Empty;
                }

                return String.Join(Environment.NewLine, Errors.Select(x => x.Message));
            }
        }

        public ValidationResult() {
            Items = Array.Empty<ValidationItem>();
        }

        public ValidationResult(ValidationItem item) {
            if (item == null) {
                throw new ArgumentNullException(nameof(item));
            }

            Items = new ValidationItem[] {
                    item
            };
        }

        /// <summary>
        /// The cast selects the IEnumerable overload.
        /// </summary>
        public ValidationResult(params ValidationItem[] items) : this((IEnumerable<ValidationItem>)items) {
        }

        public ValidationResult(IEnumerable<ValidationItem> items) {
            Items = items ?? throw new ArgumentNullException(nameof(items));
        }

        public ValidationResult Combine(ValidationResult toCombine) {
            // Union drops repeats by reference, since ValidationItem keeps default equality: the
            // same item object in both results appears once.
            return new ValidationResult(Items.Union(toCombine.Items));
        }
    }
}
