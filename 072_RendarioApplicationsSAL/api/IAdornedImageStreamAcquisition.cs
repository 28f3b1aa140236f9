// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Common.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageAcquisitionAdornedImageStreamSource.</summary>
    public interface IAdornedImageStreamAcquisition
    {
        System.Collections.Generic.IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings);
    }
}
