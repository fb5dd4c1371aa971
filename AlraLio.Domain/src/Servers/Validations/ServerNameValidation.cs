/*
 * Checks a Server's Name and reports the outcome as one ValidationItem keyed "Name".
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Validations
{
    public class ServerNameValidation : Validation<Server>
    {
        public override ValidationResult Validate(Server instance)
        {
            return new ValidationResult(new ValidationItem("Name", 
                HasValidServerName(instance), 
                "Deve ser informado um nome de servidor válido"));
        }

        /// <summary>
        /// Passes only when Name is not null, empty or whitespace and holds no space character:
        /// "web01" passes, "web 01" fails, and a tab is not looked for.
        /// </summary>
        public static bool HasValidServerName(Server instance) 
            => !string.IsNullOrWhiteSpace(instance.Name) &&
                !instance.Name.Contains(" ");
    }
}
