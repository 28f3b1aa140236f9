/*
 * Declares the event interface on which the COM side reports that the limits of a named stage
 * restriction changed. The new limits come with the name, so a handler gets both in one call.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [InterfaceType(((short)(2)))]
    [Guid("181E718C-B78F-46BB-8616-9D413FF8ECAB")]
    [TypeLibType(((short)(4096)))]
    [ComImport()]
    public interface IStageRestrictionLimitsEvents
    {
        [DispId(372)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StageRestrictionLimitsChanged([In()] [MarshalAs(UnmanagedType.BStr)] string restrictionName, 
                                           [In()] PositionLimits limits);
    }
}
