/*
 * Runs a collection activity by executing each member activity in turn through IActivityExecutor,
 * each in a child context built for the member's runtime type. Progress has a stage 0 and then one
 * stage per member. A failing member marks the whole collection failed but does not stop the loop.
 * Each member's test result is added to the collection's tests under the member's display name.
 */
using System;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;

namespace AlraLio.Domain.Activities.Grouping.Engine
{
    public class CollectionActivityEngine : IActivityEngine<CollectionActivity>
    {
        private readonly IActivityExecutor _executor;

        public CollectionActivityEngine(IActivityExecutor executor)
        {
            _executor = executor ?? throw new ArgumentNullException(nameof(executor));
        }

        public void Execute(IActivityContext<CollectionActivity> context)
        {
            // Items, each item's Activity and that Activity's ActivityHeader must already be
            // loaded; a null among them throws NullReferenceException.
            context.Status.Configure(settings =>
            {
                settings.TotalSteps = context.Activity.Items.Count;
            });

            context.Status.AddStage(0, $"Execução iniciada, {context.Activity.Items.Count} atividade(s) a ser(em) executada(s)");

            var index = 0;
            foreach (var item in context.Activity.Items)
            {
                // Stages run from 1 to N after stage 0, so with three items TotalSteps is 3 and
                // stages 0, 1, 2 and 3 are added.
                index++;
                var itemContext = CreateItemContext(context, item);
                _executor.ExecuteActivity(itemContext);
                var message = !itemContext.Status.IsFailed
                    ? $"{item.Activity.ActivityHeader.DisplayName} executada com sucesso"
                    : $"{item.Activity.ActivityHeader.DisplayName} falhou";
                if (itemContext.Status.IsFailed)
                {
                    context.Status.SetFailed();
                }
                context.Status.AddStage(index, message);
                // Any result other than Error or Success, including none, is recorded as
                // skipped.
                switch (itemContext.Tests.Result)
                {
                    case ActivityTestResultFlag.Error:
                        context.Tests.AddError(item.Activity.ActivityHeader.DisplayName);
                        break;
                    case ActivityTestResultFlag.Success:
                        context.Tests.AddSuccess(item.Activity.ActivityHeader.DisplayName);
                        break;
                    default:
                        context.Tests.AddSkipped(item.Activity.ActivityHeader.DisplayName);
                        break;
                }
            }
        }

        /// <summary>
        /// CreateChild is generic in the activity type, which is only known at run time, so it is
        /// found and called through reflection with the member activity and two null arguments. The
        /// "as" cast yields null if the result is not an IActivityContext.
        /// </summary>
        private IActivityContext CreateItemContext(IActivityContext<CollectionActivity> context, CollectionItem item)
        {
            var activityInstance = item.Activity;
            var activityType = item.Activity.GetType();
            
            return context.GetType().GetMethod("CreateChild").MakeGenericMethod(activityType).Invoke(context, new object[] { activityInstance, null, null })
                as IActivityContext;
        }
    }
}
