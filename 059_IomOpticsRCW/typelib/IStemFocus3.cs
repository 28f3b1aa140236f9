// Stands in for IStemFocus3 of the IomOpticsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
    public interface IStemFocus3
    {
        double GetRawIntensityFocus();

        void SetRawIntensityFocus([In] double val);

        double GetIntensityFocusInMeters();

        void SetIntensityFocusInMeters([In] double val);

        double GetIntensityDefocus();

        void SetIntensityDefocus([In] double val);

        void ResetIntensityDefocus();

        double GetRawObjectiveFocus();

        void SetRawObjectiveFocus([In] double val);

        double GetObjectiveFocusInMeters();

        void SetObjectiveFocusInMeters([In] double val);

        double GetObjectiveDefocus();

        void SetObjectiveDefocus([In] double val);

        void ResetObjectiveDefocus();
    }
}
