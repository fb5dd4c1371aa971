/*
 * Maps an ActivityMeta value onto a GraphQL object: its name, type, fixed-activity flag, parameter
 * and resource lists, serial, and a JSON template built from its parameters. Each field reads
 * straight from the source value, except the JSON template, which is computed on request.
 */
using GraphQL;
using GraphQL.Types;
using System;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Host.Services.Activities.Generics.Types
{
    internal class ActivityMetaType : ObjectGraphType<ActivityMeta>
    {
        public ActivityMetaType()
        {
            Field<StringGraphType>().Name("name").Resolve(x => x.Source.Name);
            Field<StringGraphType>().Name("type").Resolve(x => x.Source.Type);
            Field<BooleanGraphType>().Name("isFixedActivity").Resolve(x => x.Source.IsFixedActivity);
            Field<ListGraphType<ActivityParameterType>>().Name("parameters").Resolve(x => x.Source.Parameters);
            Field<ListGraphType<ActivityResourceDependencyType>>().Name("resourceDependency").Resolve(x => x.Source.ResourceDependency);
            Field<ListGraphType<ActivityResourceProviderType>>().Name("resourceProvider").Resolve(x => x.Source.ResourceProvider);
            // Built with the older field overload so that it can declare the optional includeDocs
            // argument and use the named resolver method.
            Field<StringGraphType>(
                "parametersJsonTemplate", null,
                new QueryArguments(new[] { new QueryArgument<BooleanGraphType> { Name = "includeDocs" } }),
                GetParametersJsonTemplate
            );
            Field<StringGraphType>().Name("serial").Resolve(x => x.Source.Serial);
        }

        private object GetParametersJsonTemplate(IResolveFieldContext<ActivityMeta> context)
        {
            // Reads the argument as nullable because it is optional, so an omitted or null
            // includeDocs becomes false.
            var includeDocs = context.GetArgument<bool?>("includeDocs");
            return JsonParameters.ToJsonTemplate(context.Source.Parameters, includeDocs ?? false);

        }
    }
}
