/*
 * Declares a COM interface that returns the PositionLimits of a restriction picked by name, either
 * as they stand now or for a given Position. The name crosses to COM as a BSTR.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("704BBD89-F5E1-42DA-9296-539EA69BA3B7")]
    [InterfaceType(((short)(1)))]
    [TypeLibType(((short)(256)))]
    [ComImport()]
    public interface IStageRestrictionLimits
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PositionLimits GetCurrentLimits([In()] [MarshalAs(UnmanagedType.BStr)] string restrictionName);
        
        /// <summary>
        /// Differs from GetCurrentLimits only in the extra Position, which sets the point the
        /// limits are computed for.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PositionLimits GetLimitsForPosition([In()] [MarshalAs(UnmanagedType.BStr)] string restrictionName, 
                                            [In()] Position forPosition);
    }
}
