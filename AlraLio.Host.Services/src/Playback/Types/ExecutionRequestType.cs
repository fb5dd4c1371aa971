/*
 * Maps an execution request to a GraphQL object, exposing its scalar fields directly and resolving
 * related data on demand. The environment is converted to display pairs by
 * EnvironmentDisplayMapper, the activity comes from the request itself, and the playback logs and
 * requesting user are fetched asynchronously through the injected loaders.
 */
using GraphQL.Types;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Helpers;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Host.Services.Playback.DataLoader;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Providers.GraphQL.Types;



namespace AlraLio.Host.Services.Playback.Types
{
    public class ExecutionRequestType : ObjectGraphType<ExecutionRequest>
    {
        public ExecutionRequestType(IExecutionRequestLoader executionRequestLoader, IEntityLoader<User> users)
        {
            this.Field<IdGraphType>("id").Resolve(x => x.Source.Id);
            this.Field(x=>x.ServerName);
            this.Field(x=>x.ActivitySerial);
            // The raw environment is not exposed; clients see only the mapper's display
            // dictionary.
            this.Field<ListGraphType<StringKeyValueType>>("Environment").Resolve(x=> EnvironmentDisplayMapper.ToDisplayDictionary(x.Source.Environment));
            this.Field<ListGraphType<StringKeyValueType>>("Parameters").Resolve(x=> x.Source.Parameters);
            this.Field<EnumerationGraphType<ExecutionRequestStatus>>("Status").Resolve(x=>x.Source.Status);
            this.Field<IdGraphType>("UserId").Resolve(x => x.Source.UserId);
            this.Field<ActivityType>("activity").Description("Informações da atividade").Resolve(x => x.Source.GetActivity());
            
            // Logs come from the execution request loader rather than from a property on the
            // source object.
            this.Field<ListGraphType<PlaybackLogType>, IEnumerable<PlaybackLog>>("logs")
                .Description("Logs gerados pelo pedido de execução")
                .ResolveAsync(ctx => executionRequestLoader.LoadPlaybackLogsFromExecutionRequestAsync(ctx.Source));

            this.Field<UserType, User>("user")
            .Description("Usuário que fez o pedido de execução")
            .ResolveAsync(ctx =>
            {
                // With no UserId the loader is skipped and the field resolves to null through an
                // already completed task.
                return ctx.Source.UserId.HasValue ? users.LoadByIdAsync(ctx.Source.UserId.Value) : Task.FromResult<User>(null);
            });
        }
    }
}
