/*
 * Groups the execution-queue mutations under one "queue" field. The resolver returns an empty
 * object because the child resolvers never read their source.
 */
using GraphQL.Types;

namespace AlraLio.Agent.Services.Playback
{
    internal class PlaybackModuleMutation : ObjectGraphType
    {
        public PlaybackModuleMutation()
        {
            Field<ExecutionQueueMutation>()
                .Name("queue")
                .Description("Operações na fila de execução")
                .Resolve(x=>new { });
        }
    }
}
