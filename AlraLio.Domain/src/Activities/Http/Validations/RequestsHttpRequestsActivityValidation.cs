/*
 * Checks one HTTP requests activity and returns a single result that combines a URL item for each
 * request with a final item for the request count, so the caller sees every blank URL and the
 * empty case together.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Http.Entities;

namespace AlraLio.Domain.Activities.Http.Validations
{
    /// <summary>
    /// An HTTP requests activity needs at least one request, and every request needs a URL.
    /// </summary>
    public class RequestsHttpRequestsActivityValidation : Validation<HttpRequestsActivity>
    {
        public override ValidationResult Validate(HttpRequestsActivity instance)
        {
            // A null Requests collection is treated as empty, so it adds no URL items and fails
            // only the count item instead of throwing.
            var requests = instance.Requests ?? new List<HttpRequestMessage>();
            // Whitespace-only URLs fail like null or empty ones, and all of these items share the
            // key "Requests.Url".
            var items = requests.Select(x => new ValidationItem(
                $"{nameof(HttpRequestsActivity.Requests)}.{nameof(HttpRequestMessage.Url)}",
                !string.IsNullOrWhiteSpace(x.Url),
                "A URL da requisição HTTP não pode ser vazia ou nula")).ToList();
            // Appended after the URL items, so this item is always last.
            items.Add(new ValidationItem(nameof(HttpRequestsActivity.Requests), requests.Count > 0, "A atividade deve conter ao menos uma requisição HTTP"));
            return new ValidationResult(items);
        }
    }
}
