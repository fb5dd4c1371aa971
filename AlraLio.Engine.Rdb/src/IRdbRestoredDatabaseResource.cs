/*
 * Handle to a restored database: its connection plus file list, name, size text and a Drop
 * operation.
 */
using System.Collections.Generic;
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbRestoredDatabaseResource : IRdbConnectionResource, IDisposableResource<IRdbRestoredDatabaseResource>
    {
        ICollection<string> Files { get; }
        string Name { get; }
        string Size { get; }
        void Drop();
    }
}
