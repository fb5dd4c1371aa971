/*
 * Entities carrying a nullable deletion timestamp for soft deletion.
 */
using System;

namespace AlraLio.Core.Domain.Contracts
{
    public interface ISoftDelete
    {
        DateTime? DeletedAt { get; set; }
    }
}
