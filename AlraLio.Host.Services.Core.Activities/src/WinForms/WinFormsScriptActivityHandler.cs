/*
 * Builds a WinForms script activity from its DTO. Resource usage modifiers and timeout timers are
 * converted through extension methods and set on the builder. The action list is then cleared and
 * refilled with converted actions, and each action gets a SortKey that records its position in the
 * DTO list.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.WinForms.Builders;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.WinForms
{
    public sealed class WinFormsScriptActivityHandler : ActivityHandler<WinFormsScriptActivity, WinFormsScriptActivityBuilder, WinFormsScriptActivityDto>
    {
        #region constructors

        public WinFormsScriptActivityHandler(IActivityServices<WinFormsScriptActivity, WinFormsScriptActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        protected override void BuildActivity(WinFormsScriptActivityDto inputDto, WinFormsScriptActivityBuilder builder)
        {
            // The memory and CPU modifiers each go through the same conversion to the domain
            // resource usage modifier type before being set.
            builder.WithMemoryUsageModifier(inputDto.MemoryUsageModifier.ConvertToWinFormsTimerResourceUsageModifier())
                .WithCpuUsageModifier(inputDto.CpuUsageModifier.ConvertToWinFormsTimerResourceUsageModifier());

            builder.WithTimeBetweenActionsTimeoutTimer(inputDto.TimeBetweenActionsTimeoutTimer.ConvertToWinFormsTimer())
                .WithTimeBetweenWindowsTimeoutTimer(inputDto.TimeBetweenWindowsTimeoutTimer.ConvertToWinFormsTimer());

            // Clearing comes before the loop, so the builder ends up holding exactly the actions
            // of this DTO in DTO order.
            builder.ClearActions();

            foreach (var action in GetNormalizedActions(inputDto.Actions))
            {
                builder.AddAction(action);
            }
        }

        /// <summary>
        /// Converts each action DTO and numbers it from zero in input order. For example, three
        /// actions get SortKey 0, 1 and 2. The Select is lazy and the counter lives in the lambda's
        /// closure, so keys are assigned as the caller's foreach enumerates. A second enumeration
        /// of the same result would continue from 3.
        /// </summary>
        private IEnumerable<WinFormsAction> GetNormalizedActions(IEnumerable<WinFormsScriptActionDto> actions)
        {
            int sortKey = 0;

            return actions.Select(action =>
            {
                var winFormsAction = action.ConvertToWinFormsAction();
                winFormsAction.SortKey = sortKey++;

                return winFormsAction;
            });
        }

        #endregion
    }
}
