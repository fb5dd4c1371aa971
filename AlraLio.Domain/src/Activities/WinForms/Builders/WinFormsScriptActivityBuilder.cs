/*
 * Builds WinFormsScriptActivity instances on top of the generic activity builder, adding two
 * validation rules, fluent setters for timers and resource modifiers, and action handling. Clone
 * and Duplicate first run the base behaviour, then copy the WinForms-specific values and re-add
 * every action of the source. Each added action is a clone bound to the builder's instance, with a
 * fresh id from the identity generator. Every action change first loads the instance's actions
 * from the repository, so edits apply to the loaded collection.
 */
using System.Collections.Generic;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.Repositories;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Domain.Activities.WinForms.Validations;

namespace AlraLio.Domain.Activities.WinForms.Builders
{
    public class WinFormsScriptActivityBuilder : ActivityBuilder<WinFormsScriptActivity>
    {
        public WinFormsScriptActivityBuilder(IActivityBuilderServices<WinFormsScriptActivity> builderServices) : base(builderServices)
        {
            // Rules are registered by type here and applied through the base builder's validation
            // list.
            Validations.AddType<WinFormsScriptActivityMustHaveOneAction>();
            Validations.AddType<WinFormsScriptActivityMustNotHave2ItemsWithSameSortKey>();
        }

        public override IBuilder<WinFormsScriptActivity> Clone(WinFormsScriptActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        public override IBuilder<WinFormsScriptActivity> Duplicate(WinFormsScriptActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        /// <summary>
        /// Timers and modifiers are assigned as they are. Actions are replaced wholesale: the
        /// instance's list is emptied, the source's actions are loaded, and each one is added
        /// through AddAction.
        /// </summary>
        private IBuilder<WinFormsScriptActivity> CopyFrom(WinFormsScriptActivity toCopy)
        {
            WithCpuUsageModifier(toCopy.CpuUsageModifier);
            WithMemoryUsageModifier(toCopy.MemoryUsageModifier);
            WithTimeBetweenActionsTimeoutTimer(toCopy.TimeBetweenActionsTimeoutTimer);
            WithTimeBetweenWindowsTimeoutTimer(toCopy.TimeBetweenWindowsTimeoutTimer);

            ClearActions();
            // Loads the source's actions from the repository before the loop below reads
            // toCopy.Actions.
            _services.Repository.LoadActions(toCopy);
            foreach (var action in toCopy.Actions)
                AddAction(action);

            return this;
        }

        private void EnsureActionsAreLoaded()
        {
            _services.Repository.LoadActions(Instance);
            // If Actions is still null after the load, an empty list is created so that Clear and
            // Add have a collection to work on.
            if (Instance.Actions == null)
                Instance.Actions = new List<WinFormsAction>();
        }

        public WinFormsScriptActivityBuilder ClearActions()
        {
            EnsureActionsAreLoaded();
            Instance.Actions.Clear();
            return this;
        }

        public WinFormsScriptActivityBuilder AddAction(WinFormsAction action)
        {
            EnsureActionsAreLoaded();

            var clonedAction = (WinFormsAction)action.Clone();
            clonedAction.WinFormsScriptActivity = Instance;
            clonedAction.WinFormsScriptActivityId = Instance.Id;
            // The clone is re-pointed at this instance and given a new Id. The passed-in action's
            // own parent link and Id are not changed here.
            clonedAction.Id = _services.IdentityGen.Next();

            Instance.Actions.Add(clonedAction);
            return this;
        }

        public WinFormsScriptActivityBuilder WithCpuUsageModifier(WinFormsTimerResourceUsageModifier cpuUsageModifier)
        {
            Instance.CpuUsageModifier = cpuUsageModifier;
            return this;
        }

        public WinFormsScriptActivityBuilder WithMemoryUsageModifier(WinFormsTimerResourceUsageModifier memoryUsageModifier)
        {
            Instance.MemoryUsageModifier = memoryUsageModifier;
            return this;
        }

        public WinFormsScriptActivityBuilder WithTimeBetweenActionsTimeoutTimer(WinFormsTimer timeBetweenActionsTimeoutTimer)
        {
            Instance.TimeBetweenActionsTimeoutTimer = timeBetweenActionsTimeoutTimer;
            return this;
        }

        public WinFormsScriptActivityBuilder WithTimeBetweenWindowsTimeoutTimer(WinFormsTimer timeBetweenWindowsTimeoutTimer)
        {
            Instance.TimeBetweenWindowsTimeoutTimer = timeBetweenWindowsTimeoutTimer;
            return this;
        }
    }
}
