/*
 * Declares a COM interface that checks whether a stage position is allowed and returns the allowed
 * position range. The range can be asked for at the current position or at a StagePosition the
 * caller passes. All checks are computed on the COM side.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("843AED88-2091-40D5-8869-D46A82D0553B")]
    [InterfaceType(((short)(1)))]
    [TypeLibType(((short)(256)))]
    [ComImport()]
    public interface IStagePositionRestriction
    {
        /// <summary>
        /// Takes no argument, so the result depends on wherever the stage is at the moment of the
        /// call. Two calls at different times can differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        AllowedPositionRange GetLimitsForCurrentPosition();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        AllowedPositionRange GetLimitsForPosition([In()] StagePosition __MIDL__IStagePositionRestriction0000);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsPositionAllowed([In()] StagePosition __MIDL__IStagePositionRestriction0001);
    }
}
