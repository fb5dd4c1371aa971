/*
 * Holds a field name and description for a credential mutation; either argument being null throws,
 * while empty strings are accepted.
 */
using System;

namespace AlraLio.Host.Services.Credentials.Attributes
{
    public class CredentialMutationMetaAttribute : Attribute
    {
        public CredentialMutationMetaAttribute(string fieldName, string description)
        {
            FieldName = fieldName ?? throw new ArgumentNullException(nameof(fieldName));
            Description = description ?? throw new ArgumentNullException(nameof(description));
        }

        public string FieldName { get; }

        public string Description { get; }
    }
}
