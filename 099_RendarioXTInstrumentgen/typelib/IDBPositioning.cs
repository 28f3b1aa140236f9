// Stands in for IDBPositioning of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Declares the stage positioning calls a caller makes through COM, plus read-only state and
    /// stage details. Each method is marked InternalCall with an explicit DispId, so the runtime
    /// supplies the body and dispatch goes by that number, not by the order of declaration. Strings
    /// cross as BSTRs, and results come back through out parameters rather than return values,
    /// except in get_Coincidence. Several calls take an enCallType that falls back to
    /// enCallBlocking when left out.
    /// </summary>
    public interface IDBPositioning
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void WaitUntilMoveReady();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void StopMoving([InAttribute()] bool Emergency);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void Recover();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void AcknowledgeTouchAlarm();

        /// <summary>
        /// Omitting CallType passes enCallBlocking; C# bakes that default into each caller's
        /// compiled call, so changing it here reaches only callers that are rebuilt.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void HomeAllAxes([InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallBlocking);

        /// <summary>
        /// AxesMask is a plain int that nothing here checks, so which axes its bits select is up to
        /// the implementation; CallType defaults as in HomeAllAxes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        void HomeAxes([InAttribute()] int AxesMask, [InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallBlocking);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void ImageTrackZ([InAttribute()] double Speed);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        void ImageTrackRotation([InAttribute()] double Speed);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        void ImageTrackTilt([InAttribute()] double Speed);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        void RotateView([InAttribute()] double Rotation, [InAttribute()] bool Relative, [InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallBlocking);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        void MoveReference();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        void RecalculateAlignment();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        void GetUserAlignment([Out()] out PosUserAlignment CurrAlign);

        /// <summary>
        /// The getter and set_Coincidence below share DispId 18, the usual COM form of one
        /// property's get and put accessors; the setter's Position goes by ref but is marked In, so
        /// only the inbound direction is declared.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        Position get_Coincidence();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        void set_Coincidence([InAttribute()] ref Position Coincidence);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        void LockPositioning();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        void UnlockPositioning();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        void LoadZTiltMapData([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ZTiltMapFile);

        /// <summary>
        /// The ClientId written out here is the uint that SetStageLock takes, and it is the only
        /// source of such an id in this interface, so registration comes before any lock change.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        void RegisterStageLockClient([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string LockString, [Out()] out uint ClientId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        void SetStageLock([InAttribute()] uint ClientId, [InAttribute()] int LockStatus);

        /// <summary>
        /// Both results arrive through out parameters, the lock string as a BSTR; LockStatus is the
        /// same int type that SetStageLock accepts.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        void GetStageLockStatus([Out()] out int LockStatus, [Out()] [MarshalAsAttribute(UnmanagedType.BStr)] out string LockString);

        /// <summary>
        /// Unlike HomeAllAxes, this method gives CallType no default, so every call must name it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        void HomeAllAxesExceptRotation([InAttribute()] Rendario.XT.Common.gen.enCallType CallType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(30)]
        void GetActiveStageMapFileName([Out()] [MarshalAsAttribute(UnmanagedType.BStr)] out string ActiveStageMapFileName);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(31)]
        void GetActiveRotationMapFileName([Out()] [MarshalAsAttribute(UnmanagedType.BStr)] out string ActiveRotationMapFileName);
        /// <summary>
        /// State and StageDetails expose only getters, so callers can read them but not assign them
        /// through this interface.
        /// </summary>
        enPositioningState State { get; }
        
        StageDescriptionType StageDetails { get; }
    }
}
