// Stands in for IParameterTable2D2D of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface IParameterTable2D2D
    {
        void GetIndexI(ref double inputValueI, out int indexI);

        void SetOutputValue(int indexI, int indexJ, double outputValueX, double outputValueY);
    }
}
