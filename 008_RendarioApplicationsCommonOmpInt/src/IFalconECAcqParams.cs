/*
 * Combines sub-frame, counting and fractionating parameters in one type. ICountingParams and
 * IFractionatingParams both declare GetNumberOfFrames, and the new method here hides both behind
 * one member.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFalconECAcqParams : IFalconAcqParams, ICountingParams, IFractionatingParams
    {
        IFalconECCameraDetector FalconECCameraDetector { get; }

        /// <summary>
        /// The frames of the exposure, whether counted or fractionated.
        /// </summary>
        new int GetNumberOfFrames();
    }
}
