// Added: the library that the recipe builders build their recipes with, written from the builders. Its
// flow steps are the sequencer's composite activities; its activities are built by the activity builders
// of Applications.Tomography.Tasks over the acquisition's data and services.
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    public interface IRecipeLibrary
    {
        ITomoActivityData ActivityData { get; }
        ITomoActivityServices ActivityServices { get; }

        /// <summary>Whether the acquisition uses the phase plate: the column has one.</summary>
        bool ShouldUsePhasePlate { get; }

        /// <summary>Builds the activity of the given builder over the acquisition's data and services.</summary>
        ITask CreateActivity<TBuilder>() where TBuilder : ActivityBuilderBase, new();
        ITask CreateEmptyActivity();
        ITask CreateActionActivity(Action action);
        ITask CreateExecutionStatusChangerActivity(ExecutionStatus executionStatus);
        ITask CreateUpdateBatchPositionRecipeExecutionStatusActivity(BatchPositionRecipeExecutionStatus status);

        /// <summary>Sets the optics of the given preset.</summary>
        ITask CreateSetOpticsActivity(CommonPresetEnum preset);

        /// <summary>Checks that the microscope is operational (its column valves open too, when asked) before a recipe starts.</summary>
        ITask CreateGeneralRecipePreparationStep(bool checkColumnValves);

        /// <summary>Runs the tasks in order; the first that fails ends the sequence.</summary>
        RecipeSequence CreateSequence(IEnumerable<ITask> tasks);

        /// <summary>Runs every task of the finalization, also after one of them fails (a stop still ends it).</summary>
        RecipeSequence CreateFinalizationSequence(Func<IRecipeLibrary, IEnumerable<ITask>> tasks);

        ConditionalSequence CreateConditionalSequence();
        ConditionalSequence CreateConditionalSequence(bool runCondition);
        ConditionalSequence CreateConditionalSequence(Func<bool> runCondition);
        ConditionalBranchSequence CreateConditionalBranchSequence(Func<bool> condition);

        void UpdateCanStopAfterPosition(bool canStopAfterPosition);
        void SetBatchPositionRecipeExecutionStatus(BatchPositionRecipeExecutionStatus status);

        /// <summary>A stopped position leaves the column valves and the emission as they are.</summary>
        void OnTaskStoppedExceptionPreventColumnAndEmissionChanges();
    }
}
