// Added: the library that the recipe builders build their recipes with, written from the builders.
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Microsoft.Practices.Unity;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    public class RecipeLibrary : IRecipeLibrary
    {
        private static readonly LogMessage Log = new LogMessage("Tomography.Sequencer", typeof(RecipeLibrary));

        private readonly IUnityContainer _serviceProvider;
        private readonly IActivityNameResolver _activityNameResolver = new ActivityNameResolver();

        public RecipeLibrary(ITomoActivityData activityData, ITomoActivityServices activityServices, IUnityContainer serviceProvider = null)
        {
            ActivityData = activityData ?? throw new ArgumentNullException(nameof(activityData));
            ActivityServices = activityServices ?? throw new ArgumentNullException(nameof(activityServices));
            _serviceProvider = serviceProvider;
        }

        public ITomoActivityData ActivityData { get; }

        public ITomoActivityServices ActivityServices { get; }

        /// <summary>Whether the running position may be the last of the batch when the user asks to stop after it.</summary>
        public bool CanStopAfterPosition { get; private set; }

        public bool ShouldUsePhasePlate => ActivityServices.MicroscopeService.IsPhasePlateAvailable();

        public ITask CreateActivity<TBuilder>() where TBuilder : ActivityBuilderBase, new()
        {
            return Run(Build<TBuilder>());
        }

        public ITask CreateEmptyActivity()
        {
            return new SequenceActivity(new List<ITask>());
        }

        public ITask CreateActionActivity(Action action)
        {
            return new ActionActivity(action);
        }

        public ITask CreateExecutionStatusChangerActivity(ExecutionStatus executionStatus)
        {
            var activity = (ExecutionStatusChangerActivity)Build<ExecutionStatusChangerActivityBuilder>();
            activity.ExecutionStatus = executionStatus;
            return Run(activity);
        }

        public ITask CreateUpdateBatchPositionRecipeExecutionStatusActivity(BatchPositionRecipeExecutionStatus status)
        {
            var activity = (UpdateBatchPositionRecipeExecutionStatusActivity)Build<UpdateBatchPositionRecipeExecutionStatusActivityBuilder>();
            activity.BatchPositionRecipeExecutionStatus = status;
            return Run(activity);
        }

        public ITask CreateSetOpticsActivity(CommonPresetEnum preset)
        {
            var activity = Build<SetOpticsActivityBuilder>();
            switch (activity)
            {
                case SetTemOpticsActivity tem:
                    tem.OpticsPreset = preset;
                    break;
                case SetStemOpticsActivity stem:
                    stem.OpticsPreset = preset;
                    break;
            }
            return Run(activity);
        }

        public ITask CreateGeneralRecipePreparationStep(bool checkColumnValves)
        {
            var activity = (CheckMicroscopeOperationalActivity)Build<CheckMicroscopeOperationalActivityBuilder>();
            activity.CheckColumnValves = checkColumnValves;
            return Run(activity);
        }

        public RecipeSequence CreateSequence(IEnumerable<ITask> tasks)
        {
            return new RecipeSequence(new SequenceActivity(tasks.ToList()));
        }

        public RecipeSequence CreateFinalizationSequence(Func<IRecipeLibrary, IEnumerable<ITask>> tasks)
        {
            // Each step is caught on its own, so a failed step leaves the next ones to run.
            return new RecipeSequence(new SequenceActivity(tasks(this)
                .Select(task => (ITask)new TryCatchAllExceptTaskStoppedActivity(task, _activityNameResolver,
                    catchAction: name => Log.Developer2.Error(nameof(CreateFinalizationSequence), $"{name} failed.")))
                .ToList()));
        }

        public ConditionalSequence CreateConditionalSequence()
        {
            return new ConditionalSequence();
        }

        public ConditionalSequence CreateConditionalSequence(bool runCondition)
        {
            return CreateConditionalSequence(() => runCondition);
        }

        public ConditionalSequence CreateConditionalSequence(Func<bool> runCondition)
        {
            return new ConditionalSequence().WithRunCondition(runCondition);
        }

        public ConditionalBranchSequence CreateConditionalBranchSequence(Func<bool> condition)
        {
            return new ConditionalBranchSequence(condition);
        }

        public void UpdateCanStopAfterPosition(bool canStopAfterPosition)
        {
            CanStopAfterPosition = canStopAfterPosition;
        }

        public void SetBatchPositionRecipeExecutionStatus(BatchPositionRecipeExecutionStatus status)
        {
            ActivityData.BatchParameters.CurrentBatchPositionRecipeExecutionStatus = status;
        }

        public void OnTaskStoppedExceptionPreventColumnAndEmissionChanges()
        {
            if (ActivityData is TomoActivityData activityData)
            {
                activityData.CloseColumnValves = null;
                activityData.SwitchOffEmission = new KeepEmission();
            }
        }

        private ITask Build<TBuilder>() where TBuilder : ActivityBuilderBase, new()
        {
            var builder = new TBuilder
            {
                TomoActivityData = ActivityData,
                TomoActivityServices = ActivityServices,
                ServiceProvider = _serviceProvider
            };
            return builder.Build();
        }

        /// <summary>An activity that schedules its own steps runs through the tilt series' scheduler; any other is logged as it runs.</summary>
        private ITask Run(ITask activity)
        {
            return activity is ICustomScheduleTask scheduled
                ? new ScheduledActivity(scheduled, ActivityServices.TomoTaskScheduler)
                : (ITask)new LoggableActivity(activity, _activityNameResolver);
        }

        private class KeepEmission : ISwitchOffEmissionData
        {
            public bool SwitchOffEmission => false;
        }
    }
}
