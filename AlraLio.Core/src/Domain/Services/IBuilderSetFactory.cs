/*
 * Returns the cloneable or duplicable builder set for an object type.
 */
using System;

namespace AlraLio.Core.Domain.Services
{
    public interface IBuilderSetFactory
    {
        CloneableBuilderSet GetCloneableBuilderSet(Type objectType);
        DuplicableBuilderSet GetDuplicableBuilderSet(Type objectType);
    }
}
