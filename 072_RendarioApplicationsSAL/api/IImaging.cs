// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.IO;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>Implemented by ImagingFunctionGroup.</summary>
    public interface IImaging
    {
        IImageDataSourceManager ImageDataSourceManager { get; }

        IDetectorManager DetectorManager { get; }

        bool IsPiaMixingAvailable { get; }

        IAdornedBitmapSource GrabAdornedBitmapSource(BeamType imagingSourceType, ImageGrabSettings grabSettings);
    }
}
