/*
 * Maps an aperture index to its partner index for normal milling and for fast milling through a
 * COM object. Each method gives back the mapped index through an out parameter, with a flag
 * telling whether that partner is exact.
 */
using Rendario.XT.Common.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("481886E7-3544-485E-8343-F322278E2A6E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApertureMappingClass : 
        IApertureMapping,
        ApertureMapping
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void NormalMillIndex([In] int Index, out int NormalMillIndex, out bool isExactPartner);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void FastMillIndex([In] int Index, out int FastMillIndex, out bool isExactPartner);
    }
}
