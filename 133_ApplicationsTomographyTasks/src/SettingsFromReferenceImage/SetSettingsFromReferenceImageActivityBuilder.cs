using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.SettingsFromReferenceImage
{
    /// <summary>
    /// Set magnifications from reference images activity builder.
    /// </summary>
    public class SetSettingsFromReferenceImageActivityBuilder : ActivityBuilderBase
    {
        /// <summary>Creates the task <see cref="Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <returns>
        ///     The <see cref="Rendario.Applications.Common.Tasks.ITask" />
        /// </returns>
        public override ITask BuildTask()
        {
            // The task is built once as the base task and handed to BuildActivity through its task
            // argument.
            return new SetSettingsFromReferenceImageTask(
                TomoActivityData.TomoSequencerSettings.MicroscopeSettingsService, 
                TomoActivityServices.PresetManager,
                TomoActivityServices.StatusUpdateService,
                TomoActivityServices.MicroscopeSettingsCopyService);
        }

        /// <summary>Builds the activity <see cref="Rendario.Applications.Common.Tasks.ITask" /></summary>
        /// <param name="task">Base task to act upon</param>
        /// <returns>A <see cref="Rendario.Applications.Common.Tasks.ITask" /> item</returns>
        public override ITask BuildActivity(ITask task)
        {
            // If the task passed in does not implement ISetSettingsFromReferenceImageTask, the
            // activity receives null and fails on Execute.
            return new SetSettingsFromReferenceImageActivity(TomoActivityData, task as ISetSettingsFromReferenceImageTask);
        }
    }
}
