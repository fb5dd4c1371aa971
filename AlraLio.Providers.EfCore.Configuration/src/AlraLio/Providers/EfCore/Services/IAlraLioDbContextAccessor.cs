/*
 * Exposes the AlraLio database context through one read-only property.
 */
#region

using AlraLio.Providers.EfCore;

#endregion

namespace AlraLio.Providers.EfCore.Services;

public interface IAlraLioDbContextAccessor
{
    public AlraLioDbContext Context { get; }
}
