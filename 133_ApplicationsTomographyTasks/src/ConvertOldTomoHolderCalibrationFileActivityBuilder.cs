/*
 * Creates the conversion task from new directory, XML reader and serializer helpers, with the
 * serializer using a tilt-angle sorter, plus services from TomoActivityServices. The task is then
 * wrapped in the activity.
 */
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.HolderCalibration;
using Applications.Tomography.Datamodel.HolderCalibration.Reader;
using Applications.Tomography.Datamodel.Serialization;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using System.Xml;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom task builder for the Convert Old Tomo 4 Holder Calibration
    /// </summary>
    public class ConvertOldTomoHolderCalibrationFileActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        /// Builds the Convert Old Tomo 4 Holder Calibration task.
        /// </summary>
        public override ITask BuildTask()
        {
            var directoryHelper = new DirectoryHelper();
            var reader = new HolderCalibrationReader(new XmlDocument());
            var xmlWriter = new HolderCalibrationSerializer(new TiltAngleSorter());

            // Explicit cast: TomoActivityData must implement ITomoSequencerData, or
            // InvalidCastException is thrown. The directory must also be non-empty, or the task
            // constructor throws ArgumentException.
            var destinationDirectory = ((ITomoSequencerData)TomoActivityData).HolderCalibrationParameters.FileDirectory;

            return new ConvertOldTomoHolderCalibrationFileTask(directoryHelper, reader, xmlWriter,
                TomoActivityServices.InstrumentSettings, TomoActivityServices.HolderCalibrationNameHelper,
                destinationDirectory);
        }

        public override ITask BuildActivity(ITask task)
        {
            // A task of another type becomes null and is rejected by the activity constructor.
            return new ConvertOldTomoHolderCalibrationFileActivity(task as IConvertOldTomoHolderCalibrationFileTask);
        }
    }
}
