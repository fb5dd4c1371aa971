/*
 * Declares an attribute that holds a field name and a description; the constructor requires both
 * and throws ArgumentNullException when either is null.
 */
using System;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Host.Services.Activities.Generics.Attributes
{
    public class ActivityMutationAttribute : Attribute
    {
        public ActivityMutationAttribute(string fieldName, string description)
        {
            FieldName = fieldName ?? throw new ArgumentNullException(nameof(fieldName));
            Description = description ?? throw new ArgumentNullException(nameof(description));
        }

        /// <summary>
        /// Both values are read-only after construction.
        /// </summary>
        public string FieldName { get; }

        public string Description { get; }
    }
}
