/*
 * Maps the "data" argument of a file-compare mutation onto the activity builder through the
 * BuildActivity hook of the generic CreateAndUpdateActivityMutation. The class closes that base
 * over the file-compare entity, builder, GraphQL type and input.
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
    [ActivityMutationAttribute("fileCompare", "Atividades de comparação de arquivos")]
    internal class FileCompareActivityMutation : CreateAndUpdateActivityMutation<
        FileCompareActivity,
        FileCompareActivityBuilder,
        FileCompareActivityType,
        FileCompareActivityInput>
    {
        public FileCompareActivityMutation(
            IActivityMutationServices<FileCompareActivity, FileCompareActivityBuilder> services,
            IAuthContextAccessor authAccessor)
                : base(services, authAccessor)
        { 
        }

        protected override void BuildActivity(IResolveFieldContext<object> context,
            FileCompareActivityBuilder builder)
        {
            var dto = context.GetArgument<FileCompareActivityDto>("data");

            // Only the two paths are set, and they are passed through unchanged. Nothing here
            // checks for empty or missing paths.
            builder
                .WithLeftFilePath(
                    dto.LeftFilePath)
                .WithRightFilePath(
                    dto.RightFilePath);
        }
    }
}
