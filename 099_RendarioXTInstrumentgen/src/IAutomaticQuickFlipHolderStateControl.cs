/*
 * Dual COM interface that requests a target holder state.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A92D1495-5B3B-4136-8139-C9FBB4DD76E2"), TypeLibType((short) 0x1040), ComImport]
    public interface IAutomaticQuickFlipHolderStateControl
    {
        /// <summary>
        /// Omitting CallType passes enCallType value 0, supplied by DefaultParameterValue.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetTargetValue([In] enAutomaticQuickFlipHolderState State, [In, Optional, DefaultParameterValue((enCallType)0)] enCallType CallType);
    }
}
