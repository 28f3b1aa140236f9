// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by PatterningWithDriftCorrection.</summary>
    public interface IPatterningWithDriftCorrection
    {
        IRedoDCMImage RedoDCMImage { get; }
    }
}
