/*
 * Turns a WinForms script activity into its export DTO. Map first makes sure the activity's
 * actions are present. When the collection is null or empty, it fetches the stored entity by Id,
 * loads it through the repository and copies its actions across. It then copies the header, both
 * timers and the CPU and memory modifiers into the DTO. Each action is serialized to JSON with
 * full type names so its concrete type can be restored later. Timer parameters are flattened into
 * an int array whose length depends on the timer strategy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.Repositories;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Headers;

namespace AlraLio.Domain.Export.Project.Mappers
{
    /// <summary>
    /// Provide methods to convert Domain Entities for Winforms actions in its DTO representation.
    /// </summary>
    public class WinFormsActivityMapper : IWinFormsActivityMapper
    {
        /// <summary>
        /// Repository to access Winforms database.
        /// </summary>
        private readonly IRepository<WinFormsScriptActivity> _winFormsScriptRepository;

        public WinFormsActivityMapper(IRepository<WinFormsScriptActivity> winFormsScriptRepository)
        {
            // A null repository fails at construction rather than on the first Map call.
            _winFormsScriptRepository = winFormsScriptRepository ?? throw new ArgumentNullException(nameof(winFormsScriptRepository));
        }

        /// <summary>
        /// Prepare the Winforms activity mapping it to DTO.
        /// </summary>
        /// <param name="activity">Activity to be mapped to DTO.</param>
        public ActivityDto Map(WinFormsScriptActivity activity)
        {
            // Loading must run before mapping, otherwise an activity passed in without its actions
            // would export an empty action list.
            LoadWinFormsActivity(activity);
            return MapWinFormsScriptActivity(activity);
        }

        /// <summary>
        /// Load Winforms Actions for the activity.
        /// </summary>
        /// <param name="winFormsActivity">Activity to load.</param>
        private void LoadWinFormsActivity(WinFormsScriptActivity winFormsActivity)
        {
            // An empty collection counts as not loaded, so an activity that truly has no actions
            // still costs one repository lookup on every Map call.
            var isActivityActionsLoaded = winFormsActivity.Actions != null && winFormsActivity.Actions.Any();
            if (!isActivityActionsLoaded)
            {
                // Looks up the stored activity by Id; when none matches, the passed activity is
                // left as it was.
                var winForms = _winFormsScriptRepository.Store
                        .Where(x => x.Id == winFormsActivity.Id)
                        .FirstOrDefault();

                if (winForms != null)
                {
                    // Load is called on the stored entity before its Actions are assigned to the
                    // passed activity, which then shares that collection.
                    _winFormsScriptRepository.Load(winForms);
                    winFormsActivity.Actions = winForms.Actions;
                }
            }
        }

        /// <summary>
        /// Prepare the Winforms activity and its actions to export.
        /// </summary>
        /// <param name="entity">Activity to be mapped to DTO.</param>
        /// <returns>DTO of Winforms activity.</returns>
        private WinFormsScriptActivityDto MapWinFormsScriptActivity(WinFormsScriptActivity entity)
        {
            // Optional parts (header, both timers, CPU and memory modifiers) become null when
            // absent, whereas Actions falls back to an empty list. Reference loops inside an
            // action are skipped during serialization instead of raising an error.
            var dto = new WinFormsScriptActivityDto
            {
                Id = entity.Id,
                Version = entity.Version,
                Description = entity.Description,
                Header = entity.ActivityHeader == null ? null : new ActivityHeaderDto
                {
                    Id = entity.ActivityHeader.Id,
                    DisplayName = entity.ActivityHeader.DisplayName
                },
                Actions = entity.Actions?.Select(action => new WinFormsScriptActionDto
                {
                    Value = JsonConvert.SerializeObject(action, new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.All,
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    })
                }).ToList() ?? new List<WinFormsScriptActionDto>(),
                TimeBetweenActionsTimeoutTimer = entity.TimeBetweenActionsTimeoutTimer == null ? null : new WinFormsTimerDto
                {
                    Strategy = (WinFormsTimerStrategyDto)entity.TimeBetweenActionsTimeoutTimer.Strategy,
                    Values = ConvertTimerParamsToArray(entity.TimeBetweenActionsTimeoutTimer),
                },
                TimeBetweenWindowsTimeoutTimer = entity.TimeBetweenWindowsTimeoutTimer == null ? null : new WinFormsTimerDto
                {
                    Strategy = (WinFormsTimerStrategyDto)entity.TimeBetweenWindowsTimeoutTimer.Strategy,
                    Values = ConvertTimerParamsToArray(entity.TimeBetweenWindowsTimeoutTimer),
                },
                CpuUsageModifier = entity.CpuUsageModifier == null ? null : new WinFormsTimerResourceUsageModifierDto
                {
                    UsagePercent = entity.CpuUsageModifier.UsagePercent,
                    Multiplier = entity.CpuUsageModifier.Multiplier
                },
                MemoryUsageModifier = entity.MemoryUsageModifier == null ? null : new WinFormsTimerResourceUsageModifierDto
                {
                    UsagePercent = entity.MemoryUsageModifier.UsagePercent,
                    Multiplier = entity.MemoryUsageModifier.Multiplier
                }
            };

            return dto;
        }

        /// <summary>
        /// Convert timer params to array.
        /// </summary>
        /// <param name="timer">Timer to be converted.</param>
        /// <returns>Timer params combined into array.</returns>
        private int[] ConvertTimerParamsToArray(WinFormsTimer timer)
        {
            // A missing timer or parameter map yields an empty array instead of null.
            if (timer?.Params == null)
            {
                return new int[0];
            }

            // Each strategy reads its own keys. For example, Static with staticValue 500 gives
            // [500], and Random with randomMinValue 100 and randomMaxValue 300 gives [100, 300].
            switch (timer.Strategy)
            {
                case WinFormsTimerStrategy.Static:
                    return timer.Params.ContainsKey("staticValue")
                        ? new[] { timer.Params["staticValue"] }
                        : new int[0];

                case WinFormsTimerStrategy.Random:
                    // Both bounds must be present; a Random timer with only randomMinValue yields
                    // an empty array, not a one-element one.
                    var randomMin = timer.Params.ContainsKey("randomMinValue");
                    var randomMax = timer.Params.ContainsKey("randomMaxValue");
                    return randomMin && randomMax
                        ? new[] { timer.Params["randomMinValue"], timer.Params["randomMaxValue"] }
                        : new int[0];

                // Any other strategy exports no values.
                default:
                    return new int[0];
            }
        }
    }
}
