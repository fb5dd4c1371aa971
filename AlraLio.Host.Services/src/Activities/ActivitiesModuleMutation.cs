/*
 * Builds the GraphQL mutation root for activities. Two fields take an id, run an access check for
 * the current user and pass that id down as the source for their nested mutation types. Further
 * fields are found by reflection on non-abstract types marked with ActivityMutationAttribute in
 * assemblies whose full name starts with "AlraLio". The scan runs once per process and is shared
 * by every instance. Those discovered fields pass this type's own source through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Activities.Services;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Headers;

namespace AlraLio.Host.Services.Activities
{
    internal class ActivitiesModuleMutation : ObjectGraphType
    {
        /// <summary>
        /// The scan runs on the first read of Value, in the first constructor call, and the result
        /// is reused afterwards. Assemblies loaded after that point are never scanned. Field names
        /// always end in "Activity": a FieldName of "close" becomes "closeActivity", while
        /// "closeActivity" is kept as is.
        /// </summary>
        private static readonly Lazy<IEnumerable<(Type MutationType, string FieldName, string Description)>> _mutations
            = new Lazy<IEnumerable<(Type, string, string)>>(() =>
            {
                var definitions = new List<(Type MutationType, string FieldName, string Description)>();

                // Only assemblies whose FullName starts with "AlraLio" are searched, so marked
                // types in other assemblies get no field.
                AppDomain.CurrentDomain
                    .GetAssemblies()
                    .Where(x => x.FullName.StartsWith("AlraLio"))
                    .SelectMany(x => x.GetTypes())
                    .Where(x => !x.IsAbstract && x.GetCustomAttribute<ActivityMutationAttribute>() != null)
                    .ToList()
                    .ForEach(mutationType =>
                    {
                        var mutationAttribute = mutationType.GetCustomAttribute<ActivityMutationAttribute>();
                        definitions.Add((
                            mutationType,
                            mutationAttribute.FieldName.EndsWith("Activity")
                                ? mutationAttribute.FieldName
                                : mutationAttribute.FieldName + "Activity",
                            mutationAttribute.Description));
                    });

                return definitions;
            });

        public ActivitiesModuleMutation(IActivityAccessControl accessControl)
        {
            Field<ActivityMutation>()
                .Name("activity")
                .Description("Alterações em uma atividade")
                .Argument<IdGraphType>("id", "Identificador da atividade")
                .Resolve(context =>
                {
                    var activityId = context.GetArgument<long>("id");
                    // Wait blocks until the check finishes, and an exception from the check ends
                    // this field's resolution. On success, the id becomes the source that
                    // ActivityMutation's fields receive.
                    accessControl.CheckCurrentUserHasAccessByActivityAsync(activityId).Wait();
                    return activityId;
                });

            Field<ActivityHeaderMutation>()
                .Name("header")
                .Description("Alterações em um cabecalho")
                .Argument<IdGraphType>("id", "Identificador do cabecalho")
                .Resolve(context =>
                {
                    var activityHeaderId = context.GetArgument<long>("id");
                    // Uses the header access check rather than the activity one, and the header id
                    // then becomes the source for ActivityHeaderMutation.
                    accessControl.CheckCurrentUserHasAccessAsync(activityHeaderId).Wait();
                    return activityHeaderId;
                });

            foreach (var (mutationType, fieldName, description) in _mutations.Value)
            {
                // Each discovered field resolves to context.Source, the object this root type
                // itself received, and performs no access check of its own.
                Field(mutationType, fieldName, description, resolve: context => context.Source);
            }
        }
    }
}
