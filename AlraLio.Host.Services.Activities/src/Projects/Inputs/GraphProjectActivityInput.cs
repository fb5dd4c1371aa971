/*
 * Declares the GraphQL input types a client uses to send a project graph, each bound to a DTO in
 * AlraLio.Dtos.Activities.Projects. GraphProjectActivityInput is the root: it extends
 * ActivityInput with a root node uid, lists of edges, nodes, resources and garbage collector
 * resources, and two resource finishing flags. Each list field points at one of the element input
 * types below, and edges nest a CSharpScriptInput for their interruption code. Field names come
 * from nameof on the DTO properties, so renaming a DTO property renames the matching GraphQL
 * field.
 */
using GraphQL.Types;
using System;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Host.Services.Activities.CSharpCode.Inputs;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Projects.Inputs
{
    internal class GraphProjectActivityInput : ActivityInput<GraphProjectActivityDto>
    {
        /// <summary>
        /// The base constructor runs first, so any fields ActivityInput declares sit alongside the
        /// ones added here.
        /// </summary>
        public GraphProjectActivityInput() : base()
        {
            // Every uid and reference in this graph uses the ID scalar, which accepts a string or
            // integer literal.
            Field<IdGraphType>(nameof(GraphProjectActivityDto.RootNodeUid));
            // The list fields are nullable and hold nullable elements, so a client may omit any of
            // them.
            Field<ListGraphType<GraphProjectEdgeInput>>(nameof(GraphProjectActivityDto.Edges));
            Field<ListGraphType<GraphProjectNodeInput>>(nameof(GraphProjectActivityDto.Nodes));
            Field<ListGraphType<GraphProjectResourceInput>>(nameof(GraphProjectActivityDto.Resources));
            Field<ListGraphType<GraphProjectGarbageCollectorResourceInput>>(nameof(GraphProjectActivityDto.GarbageCollectorResources));

            // These two use the expression overload, which makes them non-null booleans, unlike
            // the BooleanGraphType fields further down, which accept null.
            Field<bool>(x => x.FinalizeResourcesOnFinish).Description("Parâmetro se deve finalizar os recursos que restam ou não foram selecionados para serem finalizados que tem a interface IDisposable.");
            Field<bool>(x => x.IgnoreResultOnResourcesFinish).Description("Parâmetro se deve ignorar o resultado da finalização automática dos recursos que restam ou não foram selecionados.");
        }
    }

    internal class GraphProjectEdgeInput : InputObjectGraphType<GraphProjectEdgeDto>
    {
        public GraphProjectEdgeInput()
        {
            Field<IdGraphType>(nameof(GraphProjectEdgeDto.Uid));
            Field<IdGraphType>(nameof(GraphProjectEdgeDto.SourceNodeUid));
            Field<IdGraphType>(nameof(GraphProjectEdgeDto.TargetNodeUid));
            // Condition accepts only the members of GraphProjectEdgeConditionDto.
            Field<EnumerationGraphType<GraphProjectEdgeConditionDto>>(nameof(GraphProjectEdgeDto.Condition));
            // Delay is a nullable integer; no range is enforced here.
            Field<IntGraphType>(nameof(GraphProjectEdgeDto.Delay));
            // The interruption code is a nested input object, not a plain string.
            Field<CSharpScriptInput>(nameof(GraphProjectEdgeDto.InterruptionCode));
        }
    }

    internal class GraphProjectGarbageCollectorResourceInput : InputObjectGraphType<GraphProjectGarbageCollectorResourceDto>
    {
        public GraphProjectGarbageCollectorResourceInput()
        {
            Field<IdGraphType>(nameof(GraphProjectGarbageCollectorResourceDto.Uid));
            Field<IdGraphType>(nameof(GraphProjectGarbageCollectorResourceDto.ProjectResourceUid));
            // IgnoreResult and CanDispose are nullable, so an omitted flag reaches the DTO with
            // its default value.
            Field<BooleanGraphType>(nameof(GraphProjectGarbageCollectorResourceDto.IgnoreResult));
            Field<BooleanGraphType>(nameof(GraphProjectGarbageCollectorResourceDto.CanDispose));
        }
    }

    internal class GraphProjectNodeInput : InputObjectGraphType<GraphProjectNodeDto>
    {
        public GraphProjectNodeInput()
        {
            Field<IdGraphType>(nameof(GraphProjectNodeDto.Uid));
            Field<IdGraphType>(nameof(GraphProjectNodeDto.ActivityId));
            // Both parameter fields arrive as raw strings; the schema does not parse or validate
            // the JSON inside them.
            Field<StringGraphType>(nameof(GraphProjectNodeDto.ActivityParametersJson));
            Field<StringGraphType>(nameof(GraphProjectNodeDto.UiParametersJson));
            Field<BooleanGraphType>(nameof(GraphProjectNodeDto.IgnoreResult));
        }
    }

    internal class GraphProjectResourceInput : InputObjectGraphType<GraphProjectResourceDto>
    {
        public GraphProjectResourceInput()
        {
            Field<IdGraphType>(nameof(GraphProjectResourceDto.Uid));
            Field<IdGraphType>(nameof(GraphProjectResourceDto.ConsumerNodeUid));
            Field<IdGraphType>(nameof(GraphProjectResourceDto.ProviderNodeUid));
        }
    }
}
