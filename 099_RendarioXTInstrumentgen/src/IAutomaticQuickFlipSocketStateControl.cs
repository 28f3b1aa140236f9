/*
 * Dual COM interface that requests a target socket state.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BA6A6C5A-5AE6-400D-AFCD-F6529E3DF7D5"), TypeLibType((short) 0x1040)]
    public interface IAutomaticQuickFlipSocketStateControl
    {
        /// <summary>
        /// Omitting CallType passes enCallType value 0, supplied by DefaultParameterValue.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetTargetValue([In] enAutomaticQuickFlipSocketState State, [In, Optional, DefaultParameterValue((enCallType)0)] enCallType CallType);
    }
}
