/*
 * Declares a controller that takes a microscope image and forward and backward alignment
 * transformations, and raises StagePositionUpdated with a WPF Point. It offers a reset of the
 * alignment transformation alone and a separate general Reset.
 */
using System;
using System.Windows;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="StagePositionController"/>, as its callers use it.</summary>
    public interface IStagePositionController
    {
        event EventHandler<Point> StagePositionUpdated;
        void SetMicroscopeImage(MicroscopeImage newMicroscopeImage);
        void ResetAlignmentTransformation();
        void SetImageAlignmentTransformation(IAlignmentTransformation transformation);
        void SetImageBackwardAlignmentTransformation(IAlignmentTransformation transformation);
        void Reset();
    }
}
