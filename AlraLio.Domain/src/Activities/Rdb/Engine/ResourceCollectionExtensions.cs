/*
 * Helpers that fetch a database connection resource from a context's resource collection. One
 * throws InvalidOperationException when none exists; the other wraps it in the try pattern and
 * returns false with a null out value.
 */
using System;
using System.Linq;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Resources;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Engine
{
    public static class ResourceCollectionExtensions
    {
        public static IRdbDatabaseConnectionResource GetAnyDatabaseConnection(this IResourceCollection resources)
        {
            var databaseConnectionResources = resources.SelectResourceOfType<IRdbDatabaseConnectionResource>();

            if (databaseConnectionResources.Any())
            {
                // The first match in collection order wins, and any further connections are
                // ignored.
                return databaseConnectionResources.First();
            } else
            {
                throw new InvalidOperationException("Não há uma conexão com banco de dados disponível no contexto");
            }
        }

        public static bool TryGetAnyDatabaseConnection(this IResourceCollection resources, out IRdbDatabaseConnectionResource resource)
        {
            resource = null;

            try
            {
                resource = resources.GetAnyDatabaseConnection();
            } catch (InvalidOperationException _)
            {
                // Only InvalidOperationException maps to false; any other exception from the
                // lookup still propagates.
                return false;
            }

            return true;
        }
    }
}
