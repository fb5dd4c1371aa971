/*
 * Disposable holder for a connection, together with the provider and connection string that
 * produced it.
 */
using System;
using System.Data;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbConnectionResource : IDisposable
    {
        IDbConnection Connection { get; }
        RdbProvider Provider { get; }
        string ConnectionString { get; }
    }
}
