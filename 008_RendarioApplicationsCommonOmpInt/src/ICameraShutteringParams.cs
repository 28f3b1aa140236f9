/*
 * Holds a camera's shuttering mode as a settable value, beside the list of shuttering modes the
 * camera offers to pick it from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The shuttering settings of a camera.
    /// </summary>
    public interface ICameraShutteringParams
    {
        ShutteringMode ShutteringMode { get; set; }
        IList<ShutteringMode> SupportedShutteringModes { get; }
    }
}
