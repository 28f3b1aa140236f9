/*
 * Builds the metadata conversion step, which consists of an activity only and has no separate
 * task.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Mdoc
{
    public class ConvertMetadataActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // No task is built, and BuildActivity ignores its argument.
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            // The converter is chosen from the instrument's mode at build time. If the instrument
            // is in neither STEM nor TEM mode, this call throws NotSupportedException.
            return new ConvertMetadataActivity(TomoActivityData,
                                               TomoActivityServices.StatusUpdateService,
                                               MdocMetadataConverterFactory.Create(TomoActivityServices.InstrumentSettings,
                                                                                   TomoActivityServices.CalibrationService,
                                                                                   TomoActivityServices.ImagingContextProxy,
                                                                                   TomoActivityServices.ConfigHelper,
                                                                                   TomoActivityServices.MicroscopeService));
        }
    }
}
