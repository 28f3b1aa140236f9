/*
 * Contract for the task that merges one image's metadata into mdoc content: callers set the
 * inputs, run Execute, then read the outputs.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Mdoc
{
    public interface IConvertMetadataTask : ITask
    {
        //Inputs
        MicroscopeImage LastImage { get; set; }
        IMicroscopeService MicroscopeService { get; set; }
        IMicroscopeConfigRepository MicroscopeSettingsService { get; set; }
        IPresetModeManager PresetManager { get; set; }
        IMdocMetadataConverter MdocMetadataConverter { get; set; }

        //Inputs/Outputs
        IMdocContent MdocMetadata { get; set; }
        /// <summary>
        /// Although marked as input, the implementation sets it in Execute to whether the current
        /// step is the first tilt series step.
        /// </summary>
        bool ReWriteMdoc { get; set; }
        string FileDirectory { get; set; }
        string OutputFileNameBase { get; set; }
        IImageStorageParameters ImageStorageParameters { get; set; }

        //Outputs
        string FractionsPath { get; set; }
        /// <summary>
        /// Used as the dose passed to the converter and then replaced with the converter's value
        /// after Execute.
        /// </summary>
        double PriorRecordDose { get; set; }

        ITiltSchemeParameters TiltSchemeParameters { get; set; }
        int? NumberOfFractions { get; set; }
    }
}
