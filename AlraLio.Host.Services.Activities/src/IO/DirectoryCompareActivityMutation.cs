/*
 * Maps the "data" argument of a directory-compare mutation onto the activity builder. The class
 * closes the generic CreateAndUpdateActivityMutation over the directory-compare entity, builder,
 * GraphQL type and input. Its BuildActivity override reads the DTO and sets four builder values in
 * one fluent chain.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.IO;
using AlraLio.Host.Services.Activities.IO.Inputs;
using AlraLio.Host.Services.Activities.IO.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.IO
{
    [ActivityMutationAttribute("directoryCompare", "Atividades de comparação de diretórios")]
    internal class DirectoryCompareActivityMutation : CreateAndUpdateActivityMutation<
        DirectoryCompareActivity,
        DirectoryCompareActivityBuilder,
        DirectoryCompareActivityType,
        DirectoryCompareActivityInput>
    {
        public DirectoryCompareActivityMutation(
            IActivityMutationServices<DirectoryCompareActivity, DirectoryCompareActivityBuilder> services,
            IAuthContextAccessor authAccessor)
                : base(services, authAccessor)
        { 
        }

        protected override void BuildActivity(IResolveFieldContext<object> context,
            DirectoryCompareActivityBuilder builder)
        {
            var dto = context.GetArgument<DirectoryCompareActivityDto>("data");

            // The DTO's IncludeSubDirectories feeds WithSubDirectories, and
            // DirectoryCompareActivityType publishes that value back under the name
            // includeSubDirectories. The paths and the search pattern are passed through
            // unchecked.
            builder
                .WithLeftDirectoryPath(
                    dto.LeftDirectoryPath)
                .WithRightDirectoryPath(
                    dto.RightDirectoryPath)
                .WithSubDirectories(
                    dto.IncludeSubDirectories)
                .WithFileSearchPattern(
                    dto.FileSearchPattern);
        }
    }
}
