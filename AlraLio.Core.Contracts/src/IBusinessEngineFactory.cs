/*
 * Resolves an IBusinessEngine implementation by its interface type.
 */
namespace AlraLio.Core.Contracts
{
    public interface IBusinessEngineFactory
    {
        T GetBusinessEngine<T>() where T : IBusinessEngine;
    }
}
