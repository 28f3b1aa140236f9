// Stands in for IScanning of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IScanning
    {
        void SetResolution(int width, int height, int colorDepth);

        void GetResolution(out int width, out int height, out int colorDepth);

        void RestartScan();

        void GetRasterDefinition(out double scanWidth, out double scanOffsetX, out double scanOffsetY, out int width, out int height, out int depth);

        void SetRasterDefinition(double scanWidth, double scanOffsetX, double scanOffsetY, int width, int height, int depth);
    }
}
