// Stands in for FullFrameSettings of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("7B68E79D-409A-4BAE-987F-8FC2D71F080C")]
    [CoClass(typeof(FullFrameSettingsClass))]
    public interface FullFrameSettings : IFullFrameSettings, IFullFrameSettingsEvents_Event
    {
    }
}
