/*
 * Registers the WinForms script activity's batch loader and GraphQL types, and defines its
 * mutation and query. The mutation reads the "data" argument and converts the DTO timers and usage
 * modifiers into domain value objects. It then refills the builder's actions, each numbered with a
 * SortKey in list order. WinFormsScriptActivityType later orders the actions by that key when
 * resolving them. The query adds nothing to the generic ActivityQuery base.
 */
using GraphQL;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.WinForms.Builders;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.WinForms.DataLoader;
using AlraLio.Host.Services.Activities.WinForms.Inputs;
using AlraLio.Host.Services.Activities.WinForms.Types;
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using System.Collections.Generic;
using AlraLio.Domain.Auth.Services;
using AlraLio.Host.Services.Activities.Generics;

namespace AlraLio.Host.Services.Activities.WinForms
{
    public static class ServiceCollectionExtension
    {
        public static IServiceCollection AddWinFormsModule(this IServiceCollection services) {
            // The loader is transient, but the singleton WinFormsScriptActivityType takes it in
            // its constructor, so that type keeps the one instance it was built with. Per-request
            // batching comes from the IDataLoaderContextAccessor the loader holds.
            services.AddTransient<IWinFormsScriptActivityLoader, WinFormsScriptActivityLoader>();

            services.AddSingleton<WinFormsScriptActivityInput>()
                .AddSingleton<WinFormsActionInput>()
                .AddSingleton<WinFormsTimerInput>()
                .AddSingleton<WinFormsTimerResourceUsageModifierInput>();

            services.AddSingleton<WinFormsScriptActivityType>()
                .AddSingleton<WinFormsActionType>()
                .AddSingleton<WinFormsTimerType>()
                .AddSingleton<WinFormsTimerResourceUsageModifierType>();

            services.AddSingleton<WinFormsScriptActivityQuery>()
                .AddSingleton<WinFormsScriptActivityMutation>();

            return services;
        }
    }

    [ActivityMutation("winFormsScript", "Script do WinForms")]
    class WinFormsScriptActivityMutation : CreateAndUpdateActivityMutation<WinFormsScriptActivity, WinFormsScriptActivityBuilder, WinFormsScriptActivityType, WinFormsScriptActivityInput>
    {
        public WinFormsScriptActivityMutation(IActivityMutationServices<WinFormsScriptActivity, WinFormsScriptActivityBuilder> services, IAuthContextAccessor authAccessor) : base(services, authAccessor)
        {
        }

        /// <summary>
        /// Called by the create-and-update base with the builder. It copies the whole "data"
        /// argument into it, so every timer, modifier and action is set from the request.
        /// </summary>
        protected override void BuildActivity(IResolveFieldContext<object> context, WinFormsScriptActivityBuilder builder)
        {
            var winFormsScript = context.GetArgument<WinFormsScriptActivityDto>("data");
            builder.WithMemoryUsageModifier(winFormsScript.MemoryUsageModifier.ConvertToWinFormsTimerResourceUsageModifier())
                .WithCpuUsageModifier(winFormsScript.CpuUsageModifier.ConvertToWinFormsTimerResourceUsageModifier());
            builder.WithTimeBetweenActionsTimeoutTimer(winFormsScript.TimeBetweenActionsTimeoutTimer.ConvertToWinFormsTimer())
                .WithTimeBetweenWindowsTimeoutTimer(winFormsScript.TimeBetweenWindowsTimeoutTimer.ConvertToWinFormsTimer());
            // ClearActions runs before the loop, so the actions added below are not mixed with any
            // the builder already held.
            builder.ClearActions();
            foreach(var action in GetNormalizedActions(winFormsScript.Actions))
                builder.AddAction(action);
        }

        /// <summary>
        /// Converts each DTO into a domain action and stamps SortKey with its position: a list of
        /// three actions gets 0, 1 and 2.
        /// </summary>
        private IEnumerable<WinFormsAction> GetNormalizedActions(IEnumerable<WinFormsScriptActionDto> actions)
        {
            // The counter is captured by the lazy Select below and is not reset. A second
            // enumeration would continue at 3, 4, 5, so the result must be enumerated only once,
            // as the foreach above does.
            var sortKey = 0;
            return actions.Select(action => {
                var actionDto = action.ConvertToWinFormsAction();
                actionDto.SortKey = sortKey++;
                return actionDto;
            });
        }
    }

    /// <summary>
    /// Exposes stored WinForms script activities for reading, with all behaviour from the
    /// ActivityQuery base.
    /// </summary>
    [ActivityQuery("winFormsScript", "Script do WinForms")]
    class WinFormsScriptActivityQuery : ActivityQuery<WinFormsScriptActivity, WinFormsScriptActivityType>
    {
        public WinFormsScriptActivityQuery(IActivityQueryServices<WinFormsScriptActivity> services) : base(services)
        {
        }
    }
}
