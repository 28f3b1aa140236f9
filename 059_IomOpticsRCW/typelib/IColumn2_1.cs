// Stands in for IColumn2_1 of the IomOpticsRCW type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
    public interface IColumn2_1
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IColumnMode2 GetMode();

        void SetMode([In] [MarshalAs(UnmanagedType.Interface)] IColumnMode2 pVal);

        double GetScanRotation();

        void SetScanRotation([In] double Angle);

        void BlankBeam();

        void UnblankBeam();

        bool GetBeamBlanked();

        [return: ComAliasName("IomOpticsRCW.enForcedBlankState")]
        enForcedBlankState GetForcedBlankState();
    }
}
