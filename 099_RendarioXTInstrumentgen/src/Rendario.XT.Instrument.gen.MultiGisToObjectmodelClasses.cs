/*
 * Declares COM-imported classes, enums and sequential structs for one namespace of instrument
 * objects. The classes have no C# logic: each member is extern with InternalCall, so the runtime
 * forwards every call to the COM object whose class GUID sits on the class attribute. Failures the
 * COM object reports surface to the managed caller as exceptions. The classes share no state with
 * one another. The enums fix the integer values, and the structs fix the memory layouts, that
 * cross the call boundary.
 */
namespace Rendario.XT.Instrument.gen {
    
    
    /// <summary>
    /// new MultiGisNozzleClass() activates the COM class with this GUID. ClassInterfaceType.None
    /// means no class interface is generated, so members are reached through the implemented
    /// interfaces. The source-interfaces string lists two event interfaces separated by a null
    /// character and ended by a double null. The runtime reads that list to connect the _Event
    /// interfaces to the object's events.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D952A57F-0209-429C-B597-A6AF2C91E242")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IRetractableDeviceEvents\0Rendario.XT.Instrument.gen.IMultiGisN" +
        "ozzleEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class MultiGisNozzleClass : IMultiGisNozzle, MultiGisNozzle, IRetractableDeviceEvents_Event, IMultiGisNozzleEvents_Event {
        
        /// <summary>
        /// Insert, Retract and Vent take no arguments and return nothing. Within this class their
        /// outcome can be read afterwards only through NozzleState, WaitForNozzleState or
        /// GetPosition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Insert();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Retract();
        
        /// <summary>
        /// The state values are distinct bits, so a combination such as Retracted|Inserted (2|16 =
        /// 18) is a representable argument. The returned MultiGisNozzleState comes back from the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MultiGisNozzleState WaitForNozzleState([System.Runtime.InteropServices.InAttribute()] MultiGisNozzleState State, [System.Runtime.InteropServices.InAttribute()] int TimeOut);
        
        /// <summary>
        /// Vent has the same no-argument, no-result shape as Insert and Retract.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Vent();
        
        /// <summary>
        /// coordinateSystem selects the frame of the returned position. The returned struct also
        /// carries its own coordinateSystem field, which a caller can compare with the requested
        /// one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MultiGisNozzlePosition GetPosition([System.Runtime.InteropServices.InAttribute()] MultiGisNozzleCoordinateSystem coordinateSystem);
        
        /// <summary>
        /// The struct is marshalled using the sequential layout declared below, so axisMask and
        /// coordinateSystem travel with x, y and z in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPosition([System.Runtime.InteropServices.InAttribute()] MultiGisNozzlePosition Position);
        
        /// <summary>
        /// SaveInsertPosition takes no argument, so whatever it stores is determined on the COM
        /// side from the object's present condition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveInsertPosition();
        
        /// <summary>
        /// Jog reuses MultiGisNozzlePosition under the parameter name velocity, so here x, y and z
        /// are read as rates rather than places. axisMask and coordinateSystem still travel with
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Jog([System.Runtime.InteropServices.InAttribute()] MultiGisNozzlePosition velocity);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopMove();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Home();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMotionOverride();
        /// <summary>
        /// Read-only. Each read is a fresh call into the COM object, so the value is not cached on
        /// the managed side.
        /// </summary>
        public virtual extern MultiGisNozzleState NozzleState { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// The four base members are distinct bits 1, 2, 4 and 8, and MultiGisNozzleCoordinateAll is
    /// their union: 1|2|4|8 = 15. The enum has no FlagsAttribute, so ToString prints a combination
    /// such as 3 as the number rather than as names.
    /// </summary>
    public enum MultiGisNozzleCoordinateSystem {
        
        MultiGisNozzleCoordinateRaw = 1,
        
        MultiGisNozzleCoordinateEBeam = 2,
        
        MultiGisNozzleCoordinateIBeam = 4,
        
        MultiGisNozzleCoordinateStage = 8,
        
        MultiGisNozzleCoordinateAll = 15,
        /// <summary>
        /// Raw, EbeamBased and IbeamBased are aliases with the same values as the long names, so
        /// they compare equal, and converting 1, 2 or 4 back to text may give either name. Stage
        /// and All have no short alias.
        /// </summary>
        Raw = MultiGisNozzleCoordinateRaw,

        EbeamBased = MultiGisNozzleCoordinateEBeam,

        IbeamBased = MultiGisNozzleCoordinateIBeam,
    }
    
    /// <summary>
    /// Event numbers 237, 238 and 239 are consecutive. These explicit values are what an int
    /// conversion yields, so renumbering changes every stored or exchanged id.
    /// </summary>
    public enum MultiGisNozzleEvent {
        
        MultiGisNozzleEventStateChanged = 237,
        
        MultiGisNozzleEventCurrentPositionChanged = 238,
        
        MultiGisNozzleEventNozzlePositionsChanged = 239,
    }
    
    /// <summary>
    /// Sequential with Pack=8 keeps fields in declaration order: x at offset 0, y at 8, z at 16 and
    /// axisMask from 24, each double on an 8-byte boundary. Reordering or inserting a field shifts
    /// these offsets away from what the COM side reads.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    public struct MultiGisNozzlePosition {
        
        public double x;
        
        public double y;
        
        public double z;
        
        public MultiGisNozzleAxisMask axisMask;
        
        /// <summary>
        /// An int-backed enum placed after axisMask. It can hold a single frame bit such as 8 or
        /// the union 15.
        /// </summary>
        public MultiGisNozzleCoordinateSystem coordinateSystem;
    }
    
    /// <summary>
    /// Apart from Unknown (0) and MaskOnline, every member is a distinct power of two from 1 to
    /// 8192, so states can be combined and tested with bitwise operators.
    /// </summary>
    public enum MultiGisNozzleState {
        
        MultiGisNozzleStateUnknown = 0,
        
        MultiGisNozzleStateOffline = 1,
        
        MultiGisNozzleStateRetracted = 2,
        
        MultiGisNozzleStateRetracting = 4,
        
        MultiGisNozzleStateInserting = 8,
        
        MultiGisNozzleStateInserted = 16,
        
        MultiGisNozzleStateVenting = 32,
        
        /// <summary>
        /// In two's complement, -2 is every bit except bit 0, so state &amp;
        /// MultiGisNozzleStateMaskOnline clears only Offline (1). For Offline|Retracted = 3 the
        /// result is 2. For Offline alone it is 0, which equals Unknown.
        /// </summary>
        MultiGisNozzleStateMaskOnline = -2,
        /// <summary>
        /// InPositionNamed through HomingShutter continue the bit sequence from 64 up to 8192
        /// without the long prefix. They all survive masking with MaskOnline, since only bit 0 lies
        /// outside it.
        /// </summary>
        InPositionNamed = 64,

        InPositionDefinedByUser = 128,

        ToPositionNamed = 256,

        NamedPositionDefined = 512,

        ToPositionDefinedByUser = 1024,

        InMaintenancePosition = 2048,

        ToMaintenancePosition = 4096,

        HomingShutter = 8192,
    }
    
    /// <summary>
    /// Nine doubles laid out in order with Pack=8, so the struct is 72 bytes: offsetA at 0, offsetZ
    /// at 40 and roll at 64, with no padding between fields.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
    public struct MultiGisNozzleTransformSettings {
        
        public double offsetA;
        
        public double offsetB;
        
        public double offsetC;
        
        public double offsetX;
        
        public double offsetY;
        
        public double offsetZ;
        
        public double yaw;
        
        public double pitch;
        
        public double roll;
    }

    /// <summary>
    /// Only one event interface is listed, and the double null ends the list. DispIds 6 and 7 are
    /// the dispatch numbers late-bound callers use for PumpEnclosure and VentEnclosure, so they
    /// must stay fixed even if method order changes.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IMultiGisUnitEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("082D687F-19AB-4E10-9D3A-37A997594AA4")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class MultiGisUnitClass : IMultiGisUnit, MultiGisUnit, IMultiGisUnitEvents_Event {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void PumpEnclosure();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void VentEnclosure();
        /// <summary>
        /// Returns the IMultiGisGases interface of the COM object wrapped for managed use. Both
        /// properties here are getters only, with no setter.
        /// </summary>
        public virtual extern IMultiGisGases Gases { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern int Port { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    public enum MultiGisUnitEvent {
        
        MultiGisUnitGasesSettingsChanged = 1,
    }

    /// <summary>
    /// Activation and event hookup work as for the other imported classes. Moves are by name:
    /// MoveToNamedPosition takes a string, and the two list methods return string arrays a caller
    /// can draw names from.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("72098E42-771A-11EE-B962-0242AC120002")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IMultiPositionRetractableDeviceEvents\0\0")]
    public class MultiPositionRetractableDeviceClass : IMultiPositionRetractableDevice, MultiPositionRetractableDevice, IMultiPositionRetractableDeviceEvents_Event {
        
        /// <summary>
        /// The name is marshalled as a BSTR for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveToNamedPosition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string by the marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetActualPositionName();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string[] GetAvailablePositions();
        
        /// <summary>
        /// This is a separate call from GetAvailablePositions, so the two lists are fetched
        /// independently and may differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string[] GetAllowedPositions();
        
        /// <summary>
        /// Returns one MultiPositionRetractableDeviceState. Unlike the nozzle state, its values 0
        /// to 4 are sequential rather than bits, so compare with == instead of masking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern MultiPositionRetractableDeviceState GetState();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveStop();
    }

    /// <summary>
    /// Five consecutive values from 0 to 4. Uninitialized is 0, which is also what
    /// default(MultiPositionRetractableDeviceState) yields.
    /// </summary>
    public enum MultiPositionRetractableDeviceState {
        
        enMultiPositionRetractableDeviceState_Uninitialized = 0,
        
        enMultiPositionRetractableDeviceState_Ready = 1,
        
        enMultiPositionRetractableDeviceState_Busy = 2,
        
        enMultiPositionRetractableDeviceState_Error = 3,
        
        enMultiPositionRetractableDeviceState_Unknown = 4,
    }

    /// <summary>
    /// Two event interfaces are listed, IDetectorEvents and INocEvents. Both methods return their
    /// result through an out bool rather than a return value, and DispIds 20 and 21 fix them for
    /// late binding.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("603C1D6A-C80C-4967-BB75-83FB4EF0369E")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IDetectorEvents\0Rendario.XT.Instrument.gen.INocEvents\0\0")]
    public class NOCClass : INOC, NOC, IDetectorEvents_Event, INocEvents_Event {
        
        /// <summary>
        /// After a successful call the caller's variable holds the COM object's answer. A failing
        /// call raises an exception, and the variable is left unassigned from the caller's view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void IsInWorkingPosition(out bool WorkingPosition);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void ButtonState(out bool State);
    }

    /// <summary>
    /// Every method has a DispId from 3 to 11, with no members at 4 and 5. Standby through Rinse
    /// take ids 6 to 11 in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CE0E85AF-E729-4149-8C42-192F5DCA91B5")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.INanochemixGasEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class NanochemixGasClass : INanochemixGas, NanochemixGas, INanochemixGasEvents_Event {
        
        /// <summary>
        /// Both the StateMask argument and the result are enNanochemixGasState, so the same enum
        /// type describes what is asked for and what is reported back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern enNanochemixGasState WaitForState([System.Runtime.InteropServices.InAttribute()] enNanochemixGasState StateMask, [System.Runtime.InteropServices.InAttribute()] int TimeOut);
        
        /// <summary>
        /// Standby, Inject, Off, Abort, Purge and Rinse take no arguments and return nothing. Their
        /// effect can be observed here only through WaitForState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void Standby();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void Inject();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Off();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void Abort();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void Purge();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Rinse();
    }

    /// <summary>
    /// DispIds are 2 for WaitForState and 5 to 8 for Home, Extend, Retract and Stop, all of which
    /// take no arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.INanochemixNozzleEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("CC366B15-05DF-4601-8945-2488919658D4")]
    public class NanochemixNozzleClass : INanochemixNozzle, NanochemixNozzle, INanochemixNozzleEvents_Event {
        
        /// <summary>
        /// Same shape as the gas WaitForState, but typed with enNanochemixNozzleState for both mask
        /// and result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern enNanochemixNozzleState WaitForState([System.Runtime.InteropServices.InAttribute()] enNanochemixNozzleState StateMask, [System.Runtime.InteropServices.InAttribute()] int TimeOut);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void Home();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void Extend();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void Retract();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Stop();
    }

    /// <summary>
    /// Three lookups take an element name as a BSTR and return an int, while GetPumpPressure takes
    /// nothing and returns a double. No DispIds are declared on these methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.INanochemixStatusEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("1814C8AA-C549-486E-B44C-823A246B2A5E")]
    public class NanochemixStatusClass : INanochemixStatus, NanochemixStatus, INanochemixStatusEvents_Event {
        
        /// <summary>
        /// The same ElementName can be passed to GetState, GetPosition and GetPIDRegulationState to
        /// read three separate ints for one element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ElementName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetPosition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ElementName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetPIDRegulationState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ElementName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetPumpPressure();
    }

    /// <summary>
    /// Move and MoveByOffset take a MoveParameters struct by reference plus an IMoveStrategy, and
    /// StartJogging takes JogParameters plus an IJoggingStrategy. CreateDefaultMoveStrategy and
    /// CreateDefaultJoggingStrategy supply such strategies for a NavigationViewType. A caller can
    /// therefore create a strategy, pass it to a move or to StartJogging, and later call
    /// StopJogging.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("F454D01A-DE5A-46C6-8AFC-FB79E28FF4ED")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.INavigationEvents\0\0")]
    public class NavigationClass : INavigation, Navigation, INavigationEvents_Event {
        
        /// <summary>
        /// forBeam chooses the view and coordinateSystem the frame, so one position can be read as
        /// different Coordinates. GetCurrentPositionFromHardware takes the same two arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Coordinates GetCurrentPosition([System.Runtime.InteropServices.InAttribute()] NavigationViewType forBeam, [System.Runtime.InteropServices.InAttribute()] CoordinateSystemType coordinateSystem);
        
        /// <summary>
        /// [In] on a ref struct passes it by address while telling the marshaller to copy data
        /// toward the callee only. The strategy goes across as a COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Move([System.Runtime.InteropServices.InAttribute()] ref MoveParameters Target, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMoveStrategy strategy);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveByOffset([System.Runtime.InteropServices.InAttribute()] ref MoveParameters targetOffset, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMoveStrategy strategy);
        
        /// <summary>
        /// Needs an IJoggingStrategy rather than a move strategy. CreateDefaultJoggingStrategy is
        /// the source of one in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartJogging([System.Runtime.InteropServices.InAttribute()] ref JogParameters velocity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IJoggingStrategy strategy);
        
        /// <summary>
        /// Takes no arguments, so it applies to whatever jogging StartJogging began on this object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopJogging();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Coordinates ConvertPositionToCoordinates([System.Runtime.InteropServices.InAttribute()] ref ConvertPositionParameters @params);
        
        /// <summary>
        /// The strategy is returned as a COM interface wrapped for managed use. forView picks the
        /// NavigationViewType the strategy is created for.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IMoveStrategy CreateDefaultMoveStrategy([System.Runtime.InteropServices.InAttribute()] NavigationViewType forView);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IJoggingStrategy CreateDefaultJoggingStrategy([System.Runtime.InteropServices.InAttribute()] NavigationViewType forView);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Coordinates GetCurrentPositionFromHardware([System.Runtime.InteropServices.InAttribute()] NavigationViewType forBeam, [System.Runtime.InteropServices.InAttribute()] CoordinateSystemType coordinateSystem);
        /// <summary>
        /// Both are getters only. SupportedCoordinateSystems returns an array of
        /// CoordinateSystemType, the same type GetCurrentPosition accepts.
        /// </summary>
        public virtual extern CoordinateMask SupportedAxes { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern CoordinateSystemType[] SupportedCoordinateSystems { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Sequential with Pack=4: forViews sits at offset 0 as a four-byte int enum, and
    /// forCoordinates follows it. The GuidAttribute gives the struct a fixed GUID readable through
    /// typeof(NavigationEventArgs).GUID.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    [System.Runtime.InteropServices.GuidAttribute("3A9ABCF9-2C3A-4CD0-8434-8064B7B0E668")]
    public struct NavigationEventArgs {
        
        /// <summary>
        /// NavigationViewType values are bits, so one field can hold an OR of several views, such
        /// as ElectronBeam|IonBeam = 3.
        /// </summary>
        public NavigationViewType forViews;
        
        public CoordinateSystemType forCoordinates;
    }
    
    /// <summary>
    /// Values 100 and 101 are consecutive. Any code storing these ids as ints depends on them
    /// staying fixed.
    /// </summary>
    public enum NavigationEvents {
        
        event_Navigation_CurrentPositionChanged = 100,
        
        event_Navigation_JoggingStateChanged = 101,
    }

    /// <summary>
    /// One event interface is listed. Restrictions are looked up or created by name, and the
    /// remaining methods check positions and moves against them.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.INavigationRestrictionsEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("4F428FD4-B377-4C5A-AA26-05E467643065")]
    public class NavigationRestrictionsClass : INavigationRestrictions, NavigationRestrictions, INavigationRestrictionsEvents_Event {
        
        /// <summary>
        /// Returns the named StagePositionRestriction as a COM interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StagePositionRestriction GetRestriction([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string restricitonName);
        
        /// <summary>
        /// GetLimitsForCurrentPosition takes no argument. GetLimitsForPosition returns the same
        /// AllowedPositionRange type for a StagePosition the caller supplies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern AllowedPositionRange GetLimitsForCurrentPosition();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern AllowedPositionRange GetLimitsForPosition([System.Runtime.InteropServices.InAttribute()] StagePosition __MIDL__INavigationRestrictions0000);
        
        /// <summary>
        /// Returns a bool and also fills closestAllowedPosition through out. It takes the same
        /// IMoveStrategy type that NavigationClass.Move accepts, so a planned move and its strategy
        /// can be checked here before being issued.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsTransitionAllowed([System.Runtime.InteropServices.InAttribute()] StagePosition from, [System.Runtime.InteropServices.InAttribute()] MoveParameters to, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMoveStrategy moveStrategy, out StagePosition closestAllowedPosition);
        
        /// <summary>
        /// Builds a restriction from a name plus an IRestrictionGeometry interface. The result has
        /// the same type that GetRestriction returns for a name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StagePositionRestriction CreateRestriction([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string restrictionName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IRestrictionGeometry Geometry);
    }
    
    /// <summary>
    /// A single event id, 300.
    /// </summary>
    public enum NavigationRestrictionsEvents {
        
        event_NavigationRestrictions_AvailableRestrictionsChanged = 300,
    }

    /// <summary>
    /// Members up to Navigation3d are single bits from 1 to 64. SEM and FIB alias ElectronBeam and
    /// IonBeam. RAD has 64, the same value as Navigation3d, and RB and MILL continue with 128 and
    /// 256. Because RAD equals NavigationViewType_Navigation3d, converting 64 back to a name can
    /// give either one.
    /// </summary>
    public enum NavigationViewType {
        
        NavigationViewType_ElectronBeam = 1,
        
        NavigationViewType_IonBeam = 2,
        
        NavigationViewType_NavCam = 4,
        
        NavigationViewType_OpticalMicroscope = 8,
        
        NavigationViewType_IRCamera = 16,
        
        NavigationViewType_Navigation3dCamera = 32,
        
        NavigationViewType_Navigation3d = 64,
        SEM = NavigationViewType_ElectronBeam,
        FIB = NavigationViewType_IonBeam,
        RAD = 64,
        RB = 128,
        MILL = 256,
        /// <summary>
        /// Zero has no bits, so (v &amp; Main) is always 0. Test for it with v == Main instead of a
        /// mask.
        /// </summary>
        Main = 0, // no beam's view: the stage's own (raw) navigation frame
    }

    /// <summary>
    /// The event interface comes from Rendario.XT.Common.gen and is named by an assembly-qualified
    /// string, which the runtime resolves when events are hooked. DefaultMemberAttribute marks
    /// Value as the default member for late-bound and reflection callers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A792A46B-C29C-4908-A0EC-6F780AA3533F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Common.gen.IControlItemBooleanEvents, Rendario.XT.Common.gen, Version=37.0.0.25368" +
        ", Culture=neutral, PublicKeyToken=null\0\0")]
    [System.Reflection.DefaultMemberAttribute("Value")]
    public class NoDegaussControlItemBooleanClass : INoDegaussControlItemBoolean, NoDegaussControlItemBoolean, IControlItemBooleanEvents_Event {
        
        /// <summary>
        /// CallType defaults to enCallType_Normal. C# bakes that default into each call site, so
        /// changing it here affects callers only after they are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void SetTargetValue([System.Runtime.InteropServices.InAttribute()] bool TargetValue, [System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCallType_Normal);
        
        /// <summary>
        /// Same parameters as SetTargetValue but DispId 100, apart from the low ids used by the
        /// other members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void SetTargetValueNoDegauss([System.Runtime.InteropServices.InAttribute()] bool Value, [System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType enCallType = Rendario.XT.Common.gen.enCallType.enCallType_Normal);
        /// <summary>
        /// Value and TargetValue are getters only, so on this class the value changes through
        /// SetTargetValue or SetTargetValueNoDegauss, never by assignment. MethodCodeType.Runtime
        /// marks Value's body as runtime-supplied like the rest.
        /// </summary>
        public virtual extern bool Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern bool TargetValue { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Unlike the boolean class, Value here has a getter and a setter, so assignment works
    /// alongside SetTargetValue (DispId 3) and SetTargetValueNoDegauss (DispId 100).
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Value")]
    [System.Runtime.InteropServices.GuidAttribute("FA91FE5E-14EF-4F29-A4E3-2537382B5DFD")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Common.gen.IControlItemFloatEvents, Rendario.XT.Common.gen, Version=37.0.0.25368" +
        ", Culture=neutral, PublicKeyToken=null\0\0")]
    public class NoDegaussControlItemFloatClass : INoDegaussControlItemFloat, NoDegaussControlItemFloat, IControlItemFloatEvents_Event {
        
        public virtual extern double Value { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// TargetValue, MeasuredValue and Sensitivity are separate read-only doubles, each fetched
        /// by its own call, so a set of reads is not one snapshot.
        /// </summary>
        public virtual extern double TargetValue { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern double MeasuredValue { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern double Sensitivity { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern bool IsControllable { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// enCallType defaults to enCallType_Normal, a default fixed into each call site at compile
        /// time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void SetTargetValue([System.Runtime.InteropServices.InAttribute()] double Value, [System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType enCallType = Rendario.XT.Common.gen.enCallType.enCallType_Normal);
        
        /// <summary>
        /// Returns two doubles through out parameters. GetPhysicalLimits has the same shape under
        /// DispId 7, so a caller wanting both ranges makes two calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void GetLogicalLimits(out double Minimum, out double Maximum);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void GetPhysicalLimits(out double Minimum, out double Maximum);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void SetTargetValueNoDegauss([System.Runtime.InteropServices.InAttribute()] double Value, [System.Runtime.InteropServices.InAttribute()] Rendario.XT.Common.gen.enCallType enCallType = Rendario.XT.Common.gen.enCallType.enCallType_Normal);
    }

    /// <summary>
    /// No event source is listed, so this class has no _Event interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2944CDBA-C886-4817-B5E8-5B314D2730F8")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class NormalizationClass : INormalization, Normalization {
        
        /// <summary>
        /// Takes one enNormalizationID and returns nothing, so only an exception signals a failed
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Normalize([System.Runtime.InteropServices.InAttribute()] enNormalizationID Type);
    }

    /// <summary>
    /// TypeLibTypeFlags.FCanCreate marks the class as creatable in its type library. It implements
    /// IRendarioObjectmodelObject from Rendario.XT.Common.gen and has no event source.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("17386A3D-A423-4CF0-8A83-51964BE4C34C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ObjectmodelServiceObjectClass : Rendario.XT.Common.gen.IRendarioObjectmodelObject, ObjectmodelServiceObject {
        
        /// <summary>
        /// The named object comes back as an IUnknown-marshalled object. The caller casts it to the
        /// interface it needs, and a cast the COM object does not support raises
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strObjectName);
        
        /// <summary>
        /// Besides the name, a Guid is passed by reference with [In], so it travels to the COM side
        /// and is not written back. typeof(T).GUID is one way to fill it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetObjectQI([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strObjectName, [System.Runtime.InteropServices.InAttribute()] ref System.Guid riid);
        
        /// <summary>
        /// SpecialName marks get_Objects, get_Name, get_InterfaceUUID, get_InterfaceName and
        /// get_Description as accessor-style methods. They are public here, while Name and Objects
        /// are also implemented explicitly below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Rendario.XT.Common.gen.RendarioCollection get_Objects();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Name();
        
        /// <summary>
        /// Returns the Guid by value. No MarshalAs is needed, unlike the BSTR getters around it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern System.Guid get_InterfaceUUID();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_InterfaceName();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Description();
        /// <summary>
        /// Explicit interface implementations: Name is reachable only through an
        /// IRendarioObjectmodelObject reference. Objects exposes the collection there as
        /// IEnumerable, while get_Objects returns the RendarioCollection type directly.
        /// </summary>
        extern string Rendario.XT.Common.gen.IRendarioObjectmodelObject.Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        extern global::System.Collections.IEnumerable global::Rendario.XT.Common.gen.IRendarioObjectmodelObject.Objects { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
