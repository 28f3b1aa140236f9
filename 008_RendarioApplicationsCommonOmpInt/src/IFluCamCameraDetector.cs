/*
 * A camera detector with continuous acquisition, settable exposure time and gain each with a
 * get-only min and max, a sensitivity table, its model type and its own default parameters.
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
    public interface IFluCamCameraDetector : IFluCamDetector, IContinuousAcquisition
    {
        double ExposureTime { get; set; }
        double ExposureTimeMin { get; }
        double ExposureTimeMax { get; }
        double Gain { get; set; }
        double GainMin { get; }
        double GainMax { get; }
        IFluCamSettings[] SensitivityTable { get; }
        FluCamModelType FluCamType { get; }
        IFlucamAcqParams GetDefaultFluCamAcqParams();
    }
}
