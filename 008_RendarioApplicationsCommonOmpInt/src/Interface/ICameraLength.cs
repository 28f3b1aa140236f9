/*
 * Describes one camera length: its index and objective lens mode, the nominal, displayed and
 * calibrated lengths with a flag for whether it is calibrated, the diffraction pattern rotation,
 * and a source held as a plain object.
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

namespace Rendario.Applications.Common.Omp.Interface.Interface
{
    public interface ICameraLength
    {
        uint Index { get; set; }
        ObjectiveLensMode ObjectiveLensMode { get; set; }
        double NominalCameraLength { get; set; }
        double DisplayValue { get; set; }
        bool IsCalibrated { get; set; }
        double CalibratedCameraLength { get; set; }
        double DiffractionPatternRotation { get; set; }
        object IOMSource { get; set; }
    }
}
