using System;
using System.Windows;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Moves the stage to a point that the user picks on an image.
    /// </summary>
    public interface IMoveStageOperations
    {
        /// <summary>
        /// Moves the stage on the masked axes so that the point of the image (in pixels) comes to the image centre,
        /// then calls afterMove.
        /// </summary>
        void MoveStageHere(MicroscopeImage image, Point locationOnImage, StageAxisMask mask = StageAxisMask.X | StageAxisMask.Y, Action afterMove = null);
    }
}
