/*
 * Builds the copy-gain-reference activity for TEM mode only. The TEM hooks create a
 * CopyGainReferenceTask from the shared microscope service and directory helper, then wrap it in a
 * CopyGainReferenceActivity bound to the tomography activity data. Both STEM hooks throw
 * NotSupportedException.
 */
using System;
using Rendario.Applications.Common.Tasks;
using Applications.SciencesAppsShared.Tasks;

namespace Applications.Tomography.Tasks.AcquireImage
{
    public class CopyGainReferenceActivityBuilder: InstrumentActivityBuilderBase
    {
        public CopyGainReferenceActivityBuilder() : base(null)
        {
        }

        protected override ITask BuildTemTask()
        {
            return new CopyGainReferenceTask(TomoActivityServices.MicroscopeService, TomoActivityServices.DirectoryHelper);
        }

        protected override ITask BuildTemActivity(ITask task)
        {
            // The as cast yields null if the task passed in is not an ICopyGainReferenceTask.
            return new CopyGainReferenceActivity(TomoActivityData, TomoActivityServices.MicroscopeService, TomoActivityServices.DirectoryHelper, task as ICopyGainReferenceTask);
        }

        protected override ITask BuildStemTask()
        {
            throw new NotSupportedException("Activity not supported STEM mode.");
        }

        protected override ITask BuildStemActivity(ITask task)
        {
            throw new NotSupportedException("Activity not supported STEM mode.");
        }
    }
}
