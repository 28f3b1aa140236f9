/*
 * Lets a caller request a target enGISNeedleState and read the current state and whether the
 * needle can be controlled, through a dual COM interface.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [TypeLibType(4160)]
    [Guid("2D5EFB5B-3C88-4BAC-80A1-BF63979EF7A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IGISNeedleStateControl
    {
        /// <summary>
        /// When CallType is omitted, enCallTypeSynchronous is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetTargetValue([In] enGISNeedleState State, [In, Optional, DefaultParameterValue(enCallType.enCallTypeSynchronous)] enCallType CallType);
        enGISNeedleState Value { get; }
        bool IsControllable { get; }
    }
}
