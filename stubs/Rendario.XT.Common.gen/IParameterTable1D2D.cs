// Stands in for IParameterTable1D2D of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface IParameterTable1D2D
    {
        void GetEntry(int index, out double inputValue, out double valueX, out double valueY);

        void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax);

        void GetSize(out int size);

        void SetOutputValue(int index, double valueX, double valueY);
    }
}
