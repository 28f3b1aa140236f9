// Stands in for IMultiGisNozzle of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Drives a gas-injection nozzle through insertion, retraction, venting, homing, jogging and
    /// absolute positioning, and lets a caller read its position in a chosen coordinate system or
    /// block until it reaches a given state. Members carry no DispIds, and each method is marked
    /// InternalCall so the call goes through the runtime to the backing object.
    /// </summary>
    public interface IMultiGisNozzle
    {
        /// <summary>
        /// Starts the insertion; WaitForNozzleState or NozzleState tells a caller when it has
        /// finished.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Insert();

        /// <summary>
        /// Counterpart of Insert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Retract();

        /// <summary>
        /// Returns a state instead of a bool, so a caller compares the result with the State it
        /// asked for to know whether the wait succeeded or ran out at TimeOut.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MultiGisNozzleState WaitForNozzleState([System.Runtime.InteropServices.InAttribute()] MultiGisNozzleState State, [System.Runtime.InteropServices.InAttribute()] int TimeOut);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Vent();

        /// <summary>
        /// The coordinateSystem argument picks the frame in which the returned position is
        /// expressed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MultiGisNozzlePosition GetPosition([System.Runtime.InteropServices.InAttribute()] MultiGisNozzleCoordinateSystem coordinateSystem);

        /// <summary>
        /// Unlike GetPosition, takes no coordinate system argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPosition([System.Runtime.InteropServices.InAttribute()] MultiGisNozzlePosition Position);

        /// <summary>
        /// Stores the current position as the insert position; it takes no position argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveInsertPosition();

        /// <summary>
        /// Reuses the position struct to carry a velocity; StopMove ends the jog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Jog([System.Runtime.InteropServices.InAttribute()] MultiGisNozzlePosition velocity);

        /// <summary>
        /// Halts motion started by Jog or by a positioning call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopMove();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Home();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMotionOverride();
        /// <summary>
        /// Reads the current state without blocking, unlike WaitForNozzleState.
        /// </summary>
        MultiGisNozzleState NozzleState { get; }
    }
}
