/*
 * Validates a SOAP requests activity by collecting one envelope check per request and then adding
 * a check that at least one request exists. With an empty list the result holds only that last
 * item, which fails.
 */
using System.Linq;

using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;

namespace AlraLio.Domain.Activities.Soap.Validations
{
    public class SoapRequestsActivityRequestsValidation : Core.Domain.Validation.Validation<SoapRequestsActivity>
    {
        public override ValidationResult Validate(SoapRequestsActivity instance)
        {
            var validations = instance.Requests.SelectMany(x => ValidateRequest(x, instance).Items).ToList();
            validations.Add(new ValidationItem(nameof(SoapRequestsActivity.Requests), instance.Requests.Count > 0, "A atividade deve conter ao menos uma requisição Soap"));
            return new ValidationResult(validations);
        }

        private ValidationResult ValidateRequest(SoapRequest request, SoapRequestsActivity activity)
        {
            // Every request reports under the same name, Requests.Envelope. A null or empty
            // envelope fails, while whitespace-only text passes.
            return new ValidationResult(new ValidationItem($"{nameof(SoapRequestsActivity.Requests)}.{nameof(SoapMessage.Envelope)}", !string.IsNullOrEmpty(request.Message.Envelope), "O envelope soap não pode ser vazio ou nulo"));
        }
    }
}
