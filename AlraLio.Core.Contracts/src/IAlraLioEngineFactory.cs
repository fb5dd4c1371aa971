/*
 * Hands out IAlraLioEngine implementations by type, one generic call each.
 */
namespace AlraLio.Core.Contracts
{
    public interface IAlraLioEngineFactory
    {
        T GetBusinessEngine<T>() where T : IAlraLioEngine;
    }
}
