/*
 * Maps a collection of custom key-value pairs to a returned collection, with the mockValues flag
 * steering the result.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Dtos.Generics;
using System;
using System.Collections.Generic;

namespace AlraLio.Domain.Export.Environment.Contracts
{
    public interface IEnvironmentCustomMocker
    {
        ICollection<StringKeyValueDto> MockCustomValues(ICollection<StringKeyValueDto> custom, bool mockValues);
    }
}
