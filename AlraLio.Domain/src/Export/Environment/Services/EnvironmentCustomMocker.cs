/*
 * Replaces every value of a key/value collection with a fixed mask, keeping keys and order, when
 * masking is requested.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Export.Environment.Contracts;
using AlraLio.Dtos.Generics;

namespace AlraLio.Domain.Export.Environment.Services
{
    public class EnvironmentCustomMocker : IEnvironmentCustomMocker
    {
        public ICollection<StringKeyValueDto> MockCustomValues(ICollection<StringKeyValueDto> custom, bool mockValues)
        {
            // A null collection, or masking turned off, returns the same instance unchanged;
            // otherwise a new list is built and the input stays untouched.
            if (!mockValues || custom == null)
            {
                return custom;
            }

            return custom
                .Select(kvp => new StringKeyValueDto(kvp.Key, "***"))
                .ToList();
        }
    }
}
