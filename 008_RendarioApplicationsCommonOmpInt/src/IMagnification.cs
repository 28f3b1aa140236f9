/*
 * Declares one magnification entry: its index, objective lens mode, nominal and display values, a
 * calibration flag with the calibrated value, image rotation and optical sub-mode, plus an untyped
 * IOMSource object. IProjection returns these in a dictionary keyed by uint index.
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
    public interface IMagnification
    {
        object IOMSource { get; set; }
        uint Index { get; set; }
        ObjectiveLensMode ObjectiveLensMode { get; set; }
        double NominalMagnification { get; set; }
        double DisplayValue { get; set; }
        bool IsCalibrated { get; set; }
        double CalibratedMagnification { get; set; }
        double ImageRotation { get; set; }
        OpticalSubMode OpticalSubMode { get; set; }
    }
}
