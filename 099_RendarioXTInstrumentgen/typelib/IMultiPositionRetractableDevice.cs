// Stands in for IMultiPositionRetractableDevice of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Declares a COM-facing contract for a device that is moved to positions named by strings. It
    /// reports its current position name and its state, lists position names as string arrays, and
    /// can stop a move. Every member is an InternalCall with no managed body, so the runtime's
    /// interop layer supplies each implementation.
    /// </summary>
    public interface IMultiPositionRetractableDevice
    {
        /// <summary>
        /// Name is marshalled in only, as a BSTR, so the callee receives a copy and cannot hand a
        /// changed name back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveToNamedPosition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// The BSTR result is converted into a managed string for the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetActualPositionName();

        /// <summary>
        /// Available and allowed positions are exposed as two separate lists, and nothing in the
        /// declaration ties one set to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string[] GetAvailablePositions();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string[] GetAllowedPositions();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MultiPositionRetractableDeviceState GetState();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveStop();
    }
}
