using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection
{
    /// <summary>
    /// One reference correction measurement at a preset: it calibrates the preset's correction, or only verifies the
    /// one that is kept, and hands on its images, progress and feedback while it runs.
    /// </summary>
    public interface IReferenceCorrectionTask : IControllableTask, IFeedbackSource, IImageSource
    {
        event EventHandler<Rendario.EventArgs<double>> ProgressChanged;

        string PresetName { get; set; }

        bool VerifyExisting { get; set; }
    }
}
