// Stands in for ITemFocus3 of the IomOpticsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
    public interface ITemFocus3
    {
        double GetRawFocus();

        void SetRawFocus([In] double val);

        double GetFocusInMeters();

        void SetFocusInMeters([In] double val);

        double GetDefocus();

        void SetDefocus([In] double val);

        void ResetDefocus();
    }
}
