/*
 * Queries environment variables for an RDB script activity over a given connection, at an integer
 * stage.
 */
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Services
{
    public interface IRdbScriptEnvironmentVariableQuerier
    {
        void Query(
            IActivityContext<RdbScriptActivity> context,
            IRdbConnectionResource connection,
            int stage);
    }
}
