/*
 * Wraps the COM stage positioning object. Every member is an extern stub the runtime forwards, so
 * movement, homing, tracking, locking and map-file queries all run on the COM side. Calls that
 * take enCallType mostly default to enCallBlocking. Coincidence is a get/set pair sharing one
 * dispatch ID, and stage locking runs through a client ID handed out by RegisterStageLockClient.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("43D1753B-3D38-4100-8519-9455C09EA344")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IDBPositioningEvents\0\0")]
    public class PositioningClass : IDBPositioning, Positioning, IDBPositioningEvents_Event
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void WaitUntilMoveReady();

        /// <summary>
        /// Emergency is a plain bool chosen by the caller; both kinds of stop go through this one
        /// call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern void StopMoving([InAttribute()] bool Emergency);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern void Recover();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern void AcknowledgeTouchAlarm();

        /// <summary>
        /// The default value is copied into each caller at compile time, so changing it here does
        /// not alter callers that are already built until they are recompiled.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern void HomeAllAxes([InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallBlocking);

        /// <summary>
        /// AxesMask has the same int type as Position.AxesMask; what each bit selects is decided by
        /// the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void HomeAxes([InAttribute()] int AxesMask, [InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallBlocking);

        /// <summary>
        /// The three ImageTrack calls each take only a double speed and no call type, so they have
        /// no blocking option here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        public virtual extern void ImageTrackZ([InAttribute()] double Speed);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        public virtual extern void ImageTrackRotation([InAttribute()] double Speed);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern void ImageTrackTilt([InAttribute()] double Speed);

        /// <summary>
        /// Rotation and Relative are passed through unchanged; CallType defaults to enCallBlocking,
        /// like the homing calls.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        public virtual extern void RotateView([InAttribute()] double Rotation, [InAttribute()] bool Relative, [InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallBlocking);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        public virtual extern void MoveReference();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        public virtual extern void RecalculateAlignment();

        /// <summary>
        /// The whole PosUserAlignment struct, including its two fixed three-element arrays, is
        /// copied back through the out parameter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        public virtual extern void GetUserAlignment([Out()] out PosUserAlignment CurrAlign);

        /// <summary>
        /// get_Coincidence and set_Coincidence share DispId 18 because they are the read and write
        /// halves of one dispatch property; the setter takes the Position by ref.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        public virtual extern Position get_Coincidence();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        public virtual extern void set_Coincidence([InAttribute()] ref Position Coincidence);

        /// <summary>
        /// LockPositioning and UnlockPositioning take no arguments, unlike the client-ID based
        /// SetStageLock below.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        public virtual extern void LockPositioning();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        public virtual extern void UnlockPositioning();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern void LoadZTiltMapData([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ZTiltMapFile);

        /// <summary>
        /// Call this before SetStageLock, which needs the ClientId returned here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        public virtual extern void RegisterStageLockClient([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string LockString, [Out()] out uint ClientId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        public virtual extern void SetStageLock([InAttribute()] uint ClientId, [InAttribute()] int LockStatus);

        /// <summary>
        /// Both values come back through out parameters; LockStatus has the same int type that
        /// SetStageLock takes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        public virtual extern void GetStageLockStatus([Out()] out int LockStatus, [Out()] [MarshalAsAttribute(UnmanagedType.BStr)] out string LockString);

        /// <summary>
        /// Unlike HomeAllAxes, CallType has no default here, so every caller must pass it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        public virtual extern void HomeAllAxesExceptRotation([InAttribute()] Rendario.XT.Common.gen.enCallType CallType);

        /// <summary>
        /// The file name comes back as a BSTR out parameter; the rotation-map call below works the
        /// same way.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(30)]
        public virtual extern void GetActiveStageMapFileName([Out()] [MarshalAsAttribute(UnmanagedType.BStr)] out string ActiveStageMapFileName);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(31)]
        public virtual extern void GetActiveRotationMapFileName([Out()] [MarshalAsAttribute(UnmanagedType.BStr)] out string ActiveRotationMapFileName);
        public virtual extern enPositioningState State { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern StageDescriptionType StageDetails { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
