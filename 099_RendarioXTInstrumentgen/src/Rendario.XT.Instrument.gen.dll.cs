namespace Rendario.XT.Instrument.gen {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Wrapper class for external interop type "Rendario.XT.Instrument.gen.IVacuumPLATypes"
    ///</summary>
    /// <description>
    ///<p>Holds a collection of vacuum-plate valve states. Use the <see cref="IVacuumPLA.GetAllowedStates"/> method to retrieve
    ///the collection of pump states the user may switch the vacuum plate valve to. The enumerator enumerates all states
    ///that are allowed to switch to.</p>
    ///</description>
    [ComImport()]
    [Guid("0AF6ECFC-5D3E-4990-80CC-001940F5F355")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumPLATypes : System.Collections.IEnumerable {
        /// <summary>
        /// DISPID -4 is the standard COM enumerator slot, which lets foreach work over this
        /// collection. The custom marshaler turns the native IEnumVARIANT into a .NET IEnumerator.
        /// "new" hides IEnumerable.GetEnumerator so that calls through this interface use this
        /// marshaled slot.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        ///Wrapper class for Item property
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        enVacuumPLAType this[[In()] int Index] {
            // The getter repeats the property's DISPID 0, the default member. A late-bound caller
            // that indexes the object directly reaches this item lookup. The valid Index range is
            // set by the component, so read Count first.
            [DispId(0)]
            get;
        }

        /// <summary>
        ///Wrapper class for Count property
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 2</p>
        ///</description>
        [DispId(2)]
        int Count {
            // Count is read through DISPID 2; DISPID 1 is not used on this interface.
            [DispId(2)]
            get;
        }

        /// <summary>
        ///Wrapper class for StateByName property
        ///</summary>
        [DispId(3)]
        enVacuumPLAType get_StateByName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        ///Wrapper class for IsStateMember property
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 4</p>
        ///</description>
        [DispId(4)]
        bool get_IsStateMember([In()] enVacuumPLAType State);

        /// <summary>
        ///Wrapper class for NameByState property
        ///</summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In()] enVacuumPLAType State);
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumPurgeGasType
    ///</summary>
    /// <description>
    ///<p>This interface contains operations to control the venting system used for purging the vacuum with a desired gas.
    ///The operations are available in a controllable switch.</p>
    ///</description>
    [ComImport()]
    [Guid("B60BE52D-6369-4EEF-8569-09D4FA84FAEA")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumPurgeGasType {
        /// <summary>
        /// CallType defaults to a blocking call. C# compiles default values into each caller, so
        /// changing this default only affects callers that are recompiled. Use the OnFinished and
        /// OnError events to follow a call that is not blocking.
        /// </summary>
        [DispId(1)]
        void SetTargetValue([In()] enVacuumPurgeGasType State, [In()] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.enCTBlocking);
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumPurgeGasTypeEvents
    ///</summary>
    /// <description>
    ///<p>This is the event interface of the VacuumPurgeGasType component.</p>
    ///</description>
    [ComImport()]
    [Guid("271FE048-D9EA-43FD-A70F-B61FCA797CC1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVacuumPurgeGasTypeEvents {
        /// <summary>
        /// In a dispatch event interface, the DISPID selects the handler and member order does not.
        /// Each DISPID must match the one the component fires, or the event goes to the wrong
        /// handler or to none. The numbering here is not in declaration order.
        /// </summary>
        [DispId(4)]
        void OnValueChanged([In()] enVacuumPurgeGasType State);

        /// <summary>
        /// OnTargetValueChanged reports the requested gas, while OnValueChanged reports the gas
        /// currently in effect. The two can differ while a switch is in progress.
        /// </summary>
        [DispId(5)]
        void OnTargetValueChanged([In()] enVacuumPurgeGasType State);

        /// <summary>
        /// DISPID 9 is the highest number in this interface, even though OnFinished is declared
        /// third.
        /// </summary>
        [DispId(9)]
        void OnFinished();

        /// <summary>
        /// The bool arrives inside a VARIANT as a VARIANT_BOOL and is converted to a .NET bool.
        /// </summary>
        [DispId(2)]
        void OnControllableChanged([In()] bool Value);

        /// <summary>
        /// Keep DISPID 3 here; DISPIDs 2 and 3 sit next to each other and are easy to swap by
        /// mistake.
        /// </summary>
        [DispId(3)]
        void OnAbortableChanged([In()] bool Value);

        /// <summary>
        /// The State argument names one purge-gas state whose allowed status changed, not a whole
        /// collection. Re-read the allowed gases to get the full set.
        /// </summary>
        [DispId(6)]
        void OnStateAllowedChanged([In()] enVacuumPurgeGasType State);

        /// <summary>
        /// This event is the counterpart of DISPID 6 and also carries a single state.
        /// </summary>
        [DispId(7)]
        void OnStateDisallowedChanged([In()] enVacuumPurgeGasType State);

        /// <summary>
        /// UnmanagedType.Error passes an HRESULT as a plain int without throwing. The handler
        /// receives the failure code as a value.
        /// </summary>
        [DispId(8)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);

        /// <summary>
        /// The leading underscore follows the event name as it stands. A delegate type with a
        /// matching name exists, so renaming this member breaks that pairing.
        /// </summary>
        [DispId(1)]
        void _OnSynchronizedChanged([In()] int Value);
    }
    
    /// <summary>
    ///Wrapper class for external interop type "Rendario.XT.Instrument.gen.IVacuumPurgeGasTypes"
    ///</summary>
    /// <description>
    ///<p>Holds a collection of purge-gas states. Use the <see cref="IVacuumPurgeController.GetAllowedGases"/> and
    ///<see cref="IVacuumPurgeController.GetDisallowedGases"/> methods to retrieve the collection of allowed and disallowed
    ///states. The enumerator enumerates all states of the collection.</p>
    ///</description>
    [ComImport()]
    [Guid("6C789241-64DD-494D-934E-A0790774A01D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IVacuumPurgeGasTypes : System.Collections.IEnumerable {
        /// <summary>
        /// This uses the same DISPID -4 enumerator marshaling as IVacuumPLATypes. foreach relies on
        /// the custom marshaler to adapt IEnumVARIANT.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        ///Wrapper class for Item property
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        enVacuumPurgeGasType this[[In()] int Index] {
            // The getter carries the same DISPID 0 as the indexer, so this lookup is also the
            // default member here.
            [DispId(0)]
            get;
        }

        /// <summary>
        ///Wrapper class for Count property
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 2</p>
        ///</description>
        [DispId(2)]
        int Count {
            // The Count getter repeats DISPID 2 so that both the property and its accessor bind to
            // the same slot.
            [DispId(2)]
            get;
        }

        /// <summary>
        ///Wrapper class for StateByName property
        ///</summary>
        [DispId(3)]
        enVacuumPurgeGasType get_StateByName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        ///Wrapper class for IsStateMember property
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 4</p>
        ///</description>
        [DispId(4)]
        bool get_IsStateMember([In()] enVacuumPurgeGasType State);

        /// <summary>
        ///Wrapper class for NameByState property
        ///</summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NameByState([In()] enVacuumPurgeGasType State);
    }

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnAbortableChangedEventHandler([In()] bool Value);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnControllableChangedEventHandler([In()] bool Value);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnErrorEventHandler([In()] [MarshalAs(UnmanagedType.Error)] int Error);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnFinishedEventHandler();

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnStateAllowedChangedEventHandler([In()] enVacuumPurgeGasType State);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnStateDisallowedChangedEventHandler([In()] enVacuumPurgeGasType State);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnTargetValueChangedEventHandler([In()] enVacuumPurgeGasType State);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents_OnValueChangedEventHandler([In()] enVacuumPurgeGasType State);

    /// <summary>
    /// Callback interface IVacuumPurgeGasTypeEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumPurgeGasTypeEvents__OnSynchronizedChangedEventHandler([In()] int Value);
    
    /// <summary>
    ///Wrapper class for interface IVacuumRoom
    ///</summary>
    /// <description>
    ///<p>This interface defines an interface for the vacuum room of the vacuum system. It provides measurement values
    ///like the overall vacuum state and the input pressure as well as extra status values. The measurement results can
    ///be either retrieved using properties or using specialized methods.</p>
    ///</description>
    [ComImport()]
    [Guid("91E9330E-EB33-4620-A7FD-0568DDDF9FBB")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumRoom {
        /// <summary>
        /// This interface derives from IUnknown, so calls go through the vtable in declaration
        /// order. Adding, removing or reordering members shifts every later slot, and the wrong
        /// native method gets called. HRESULT failures are raised as exceptions because PreserveSig
        /// is not set.
        /// </summary>
        void GetState(out VacuumRoomState pState);

        /// <summary>
        /// The pressure value only has meaning together with the validity flag returned beside it.
        /// Check plPressureValidity before using pdPressure.
        /// </summary>
        void GetPressure(out double pdPressure, out VacuumRoomPressureValidity plPressureValidity);

        /// <summary>
        /// Moving this method would swap vtable slots with GetDeviceColor.
        /// </summary>
        void GetProcessState(out VacuumRoomProcessingState pProcessingState);

        /// <summary>
        /// The return value maps to an [out, retval] parameter, so a failing HRESULT throws rather
        /// than returning a colour.
        /// </summary>
        VacuumDeviceColor GetDeviceColor();
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumRoomEvents
    ///</summary>
    /// <description>
    ///<p>This interface provides all event callback functions that are called if any of the observed properties changes
    ///its state.</p>
    ///</description>
    [ComImport()]
    [Guid("36CBD442-AD76-4A06-B059-D20A72375661")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("OnStateChanged")]
    public interface IVacuumRoomEvents {
        /// <summary>
        ///Wrapper class for OnStateChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called when the vacuum room state changed.</p>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        void OnStateChanged(VacuumRoomState State);

        /// <summary>
        ///Wrapper class for OnPressureChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the measured pressure (gauge) of the turbo pump is changed.</p>  p
        ///Pressure value in Torr.
        ///<p><c>DISPID</c> value: 1</p>
        ///</description>
        [DispId(1)]
        void OnPressureChanged([In()] double Pressure);

        /// <summary>
        ///Wrapper class for OnProcessingStateChanged method
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 2</p>
        ///</description>
        [DispId(2)]
        void OnProcessingStateChanged([In()] VacuumRoomProcessingState processstate);

        /// <summary>
        ///Wrapper class for OnColorChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the color of the macro mimic changed.</p>  p
        ///The new color.
        ///<p><c>DISPID</c> value: 100</p>
        ///</description>
        [DispId(100)]
        void OnColorChanged([In()] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Callback interface IVacuumRoomEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRoomEvents_OnColorChangedEventHandler([In()] VacuumDeviceColor Color);

    /// <summary>
    /// Callback interface IVacuumRoomEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRoomEvents_OnPressureChangedEventHandler([In()] double Pressure);

    /// <summary>
    /// Callback interface IVacuumRoomEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRoomEvents_OnProcessingStateChangedEventHandler([In()] VacuumRoomProcessingState processstate);

    /// <summary>
    /// Callback interface IVacuumRoomEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRoomEvents_OnStateChangedEventHandler(VacuumRoomState State);
    
    /// <summary>
    ///Wrapper class for interface IVacuumRotaryPump
    ///</summary>
    /// <description>
    ///<p>This interface defines an interface for a rotary pump in the vacuum system. It provides measurement values
    ///like the overall vacuum state and degas status values. The measurement results can be either retrieved using properties
    ///or using specialized methods.</p>
    ///</description>
    [ComImport()]
    [Guid("46194D13-4952-4C04-B8C0-E94109CD57DF")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumRotaryPump {
        /// <summary>
        /// IVacuumRotaryPump is vtable-bound in the same way: keep the order of these five members
        /// exactly as declared.
        /// </summary>
        void GetState(out VacuumRotaryPumpState pState);

        void GetSpeedMode(out VacuumRotaryPumpSpeedMode plMode);

        void GetPumpType(out VacuumRotaryPumpType penType);

        /// <summary>
        /// The BStr out parameter is converted to a .NET string, and the marshaler frees the native
        /// copy.
        /// </summary>
        void GetPumpTypeName([MarshalAs(UnmanagedType.BStr)] out string pbsName);

        /// <summary>
        /// As the last slot, this can only be followed by new members. It cannot be moved above the
        /// others.
        /// </summary>
        VacuumDeviceColor GetDeviceColor();
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumRotaryPumpEvents
    ///</summary>
    /// <description>
    ///<p>This interface provides all event callback functions that are called if any of the observed properties changes
    ///its state.</p>
    ///</description>
    [ComImport()]
    [Guid("5D9D00C8-1BFF-48E7-A53B-09B2781011D1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("OnStateChanged")]
    public interface IVacuumRotaryPumpEvents {
        /// <summary>
        ///Wrapper class for OnStateChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the state of the turbo pump is changed.</p>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        void OnStateChanged([In()] VacuumRotaryPumpState State);

        /// <summary>
        ///Wrapper class for OnSpeedModeChanged method
        ///</summary>
        /// <description>
        ///<p><c>DISPID</c> value: 1</p>
        ///</description>
        [DispId(1)]
        void OnSpeedModeChanged([In()] VacuumRotaryPumpSpeedMode speedmode);

        /// <summary>
        ///Wrapper class for OnColorChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the color of the macro mimic changed.</p>  p
        ///The new color.
        ///<p><c>DISPID</c> value: 100</p>
        ///</description>
        [DispId(100)]
        void OnColorChanged([In()] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Callback interface IVacuumRotaryPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRotaryPumpEvents_OnColorChangedEventHandler([In()] VacuumDeviceColor Color);

    /// <summary>
    /// Callback interface IVacuumRotaryPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRotaryPumpEvents_OnSpeedModeChangedEventHandler([In()] VacuumRotaryPumpSpeedMode speedmode);

    /// <summary>
    /// Callback interface IVacuumRotaryPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumRotaryPumpEvents_OnStateChangedEventHandler([In()] VacuumRotaryPumpState State);
    
    /// <summary>
    ///Wrapper class for interface IVacuumSensorOnOff
    ///</summary>
    /// <description>
    ///<p>This interface defines an interface for Vacuum pressure sensors which can only be switch from the panel (neither
    ///gauge nor Outputs for gauge) in the vacuum system. The pressure sensor can be turn ON or OFF. The measurement
    ///results can be either retrieved using properties or using specialized methods.</p>
    ///</description>
    [ComImport()]
    [Guid("E28E3CD2-E7E7-4380-85A4-509825EFF87A")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumSensorOnOff {
        /// <summary>
        /// IVacuumSensorOnOff has only two vtable slots after IUnknown, and their order must stay
        /// fixed.
        /// </summary>
        void GetState(out VacuumSensorOnOffState pState);

        /// <summary>
        /// The colour comes back as the retval; failures surface as exceptions.
        /// </summary>
        VacuumDeviceColor GetDeviceColor();
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumSensorOnOffEvents
    ///</summary>
    /// <description>
    ///<p>This interface provides all event callback functions that are called if any of the observed properties changes
    ///its state.</p>
    ///</description>
    [ComImport()]
    [Guid("8BF3E7B2-BA81-4B8E-80BA-A652447D21C3")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("OnStateChanged")]
    public interface IVacuumSensorOnOffEvents {
        /// <summary>
        ///Wrapper class for OnStateChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the pressure gauge state is changed.</p>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        void OnStateChanged([In()] VacuumSensorOnOffState State);

        /// <summary>
        ///Wrapper class for OnColorChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the color of the macro mimic changed.</p>  p
        ///The new color.
        ///<p><c>DISPID</c> value: 100</p>
        ///</description>
        [DispId(100)]
        void OnColorChanged([In()] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Callback interface IVacuumSensorOnOffEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumSensorOnOffEvents_OnColorChangedEventHandler([In()] VacuumDeviceColor Color);

    /// <summary>
    /// Callback interface IVacuumSensorOnOffEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumSensorOnOffEvents_OnStateChangedEventHandler([In()] VacuumSensorOnOffState State);
    
    /// <summary>
    ///Wrapper class for interface IVacuumServiceView
    ///</summary>
    /// <description>
    ///<p>The <b>IVacuumServiceView</b> interface gives access to the vacuum devices represented in systems. Currently
    ///it just allows for querying the existence of (system-dependent) vacuum devices.</p>
    ///</description>
    [ComImport()]
    [Guid("A654E704-011E-4B95-94A1-D792BFFFA595")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumServiceView {
        /// <summary>
        /// The device is looked up by BStr name, and the result is returned as a raw interface
        /// pointer wrapped in an RCW. Query the IVacuumDevice for a more specific device interface
        /// when needed.
        /// </summary>
        void GetDevice([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [MarshalAs(UnmanagedType.Interface)] out IVacuumDevice ppIDevice);

        /// <summary>
        /// Use this count as the bound for GetDeviceIdx. When it is zero, no index is valid.
        /// </summary>
        void GetDeviceCount(out int plCount);

        /// <summary>
        /// Index-based access pairs with GetDeviceCount to list every device without knowing the
        /// names. The order must stay after GetDeviceCount to preserve the vtable layout.
        /// </summary>
        void GetDeviceIdx([In()] int Index, [MarshalAs(UnmanagedType.Interface)] out IVacuumDevice ppIDevice);
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumTurboPump
    ///</summary>
    [ComImport()]
    [Guid("BF934FB9-C083-4BDD-A250-E226FB698C45")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumTurboPump {
        /// <summary>
        /// IVacuumTurboPump is vtable-bound, so keep all seven members in their declared order.
        /// </summary>
        void GetState(out VacuumTurboPumpState pState);

        /// <summary>
        /// The speed is an integer percentage. For example, a value of 80 means 80 percent of full
        /// speed.
        /// </summary>
        void GetSpeedPercentage(out int plSpdPercentage);

        /// <summary>
        /// The out bool is marshaled by the COM interop default. Changing its MarshalAs would
        /// change the native size being read.
        /// </summary>
        void GetStandByMode(out bool pbStandBy);

        void GetFanIsOn(out bool pbFan);

        void GetSpeedReady(out bool pbSpdReady);

        /// <summary>
        /// Ask whether a feature is supported before relying on it. The answer comes back through
        /// pbHas, not as a return value.
        /// </summary>
        void HasFeature([In()] VacuumTurboFeatures aFeature, out bool pbHas);

        /// <summary>
        /// This retval slot comes last; new members must go after it.
        /// </summary>
        VacuumDeviceColor GetDeviceColor();
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumTurboPumpEvents
    ///</summary>
    /// <description>
    ///<p>This interface provides all event callback functions that are called if any of the observed properties changes
    ///its state.</p>
    ///</description>
    [ComImport()]
    [Guid("E9578856-27D3-4B4F-A51F-12C17C594406")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("OnStateChanged")]
    public interface IVacuumTurboPumpEvents {
        /// <summary>
        ///Wrapper class for OnStateChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the state of the turbo pump is changed.</p>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        void OnStateChanged([In()] VacuumTurboPumpState State);

        /// <summary>
        ///Wrapper class for OnSpeedReadySignalChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the on/off state of the speed-is-ready indicator light is changed.</p>
        ///<p><c>DISPID</c> value: 1</p>
        ///</description>
        [DispId(1)]
        void OnSpeedReadySignalChanged([In()] bool SpeedReadyIsOn);

        /// <summary>
        ///Wrapper class for OnSpeedPercentageChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the speed percentage of the turbo pump is changed.</p>  p
        ///Speed in percentages.
        ///<p><c>DISPID</c> value: 2</p>
        ///</description>
        [DispId(2)]
        void OnSpeedPercentageChanged([In()] int Speed);

        /// <summary>
        ///Wrapper class for OnStandbyModeChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the standby state of the turbo pump is changed.</p>
        ///<p><c>DISPID</c> value: 3</p>
        ///</description>
        [DispId(3)]
        void OnStandbyModeChanged([In()] bool StandByModeIsOn);

        /// <summary>
        ///Wrapper class for OnFanStateModeChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the fannet state of the turbo pump is changed.</p>
        ///<p><c>DISPID</c> value: 4</p>
        ///</description>
        [DispId(4)]
        void OnFanStateModeChanged([In()] bool FanIsOn);

        /// <summary>
        ///Wrapper class for OnColorChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the color of the macro mimic changed.</p>  p
        ///The new color.
        ///<p><c>DISPID</c> value: 100</p>
        ///</description>
        [DispId(100)]
        void OnColorChanged([In()] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Callback interface IVacuumTurboPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumTurboPumpEvents_OnColorChangedEventHandler([In()] VacuumDeviceColor Color);

    /// <summary>
    /// Callback interface IVacuumTurboPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumTurboPumpEvents_OnFanStateModeChangedEventHandler([In()] bool FanIsOn);

    /// <summary>
    /// Callback interface IVacuumTurboPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumTurboPumpEvents_OnSpeedPercentageChangedEventHandler([In()] int Speed);

    /// <summary>
    /// Callback interface IVacuumTurboPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumTurboPumpEvents_OnSpeedReadySignalChangedEventHandler([In()] bool SpeedReadyIsOn);

    /// <summary>
    /// Callback interface IVacuumTurboPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumTurboPumpEvents_OnStandbyModeChangedEventHandler([In()] bool StandByModeIsOn);

    /// <summary>
    /// Callback interface IVacuumTurboPumpEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumTurboPumpEvents_OnStateChangedEventHandler([In()] VacuumTurboPumpState State);
    
    /// <summary>
    ///Wrapper class for interface IVacuumValve
    ///</summary>
    /// <description>
    ///<p>This interface defines an interface for the vacuum valve of the vacuum system. It provides measurement values
    ///like the overall vacuum state and extra status values. The measurement results can be either retrieved using
    ///properties or using specialized methods.</p>
    ///</description>
    [ComImport()]
    [Guid("638A5B32-C7F5-4FDA-B059-8E8F7DA95B85")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVacuumValve {
        /// <summary>
        /// IVacuumValve is vtable-bound with three slots in fixed order.
        /// </summary>
        void GetState(out VacuumValveState pState);

        /// <summary>
        /// The "Freezed" spelling is part of the interface name and must be kept as it is.
        /// </summary>
        void GetIsFreezed(out bool pbFreezed);

        /// <summary>
        /// The colour is taken from the final vtable slot.
        /// </summary>
        VacuumDeviceColor GetDeviceColor();
    }
    
    /// <summary>
    ///Wrapper class for interface IVacuumValveEvents
    ///</summary>
    /// <description>
    ///<p>This interface provides all event callback functions that are called if any of the observed properties changes
    ///its state.</p>
    ///</description>
    [ComImport()]
    [Guid("5F8C0483-CD93-4F61-8604-870F49EE691F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("OnStateChanged")]
    public interface IVacuumValveEvents {
        /// <summary>
        ///Wrapper class for OnStateChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the vacuum valve state changed.</p>
        ///<p><c>DISPID</c> value: 0</p>
        ///</description>
        [DispId(0)]
        void OnStateChanged([In()] VacuumValveState State);

        /// <summary>
        ///Wrapper class for OnFreezedStateChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called when the vacuum valve is freezed (or if it was unfreezed).</p>
        ///<p><c>DISPID</c> value: 1</p>
        ///</description>
        [DispId(1)]
        void OnFreezedStateChanged([In()] bool ValveIsFreezed);

        /// <summary>
        ///Wrapper class for OnColorChanged method
        ///</summary>
        /// <description>
        ///<p>This event function is called if the color of the macro mimic changed.</p>  p
        ///The new color.
        ///<p><c>DISPID</c> value: 100</p>
        ///</description>
        [DispId(100)]
        void OnColorChanged([In()] VacuumDeviceColor Color);
    }

    /// <summary>
    /// Callback interface IVacuumValveEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumValveEvents_OnColorChangedEventHandler([In()] VacuumDeviceColor Color);

    /// <summary>
    /// Callback interface IVacuumValveEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumValveEvents_OnFreezedStateChangedEventHandler([In()] bool ValveIsFreezed);

    /// <summary>
    /// Callback interface IVacuumValveEvents
    ///</summary>
    [ComVisible(false)]
    public delegate void IVacuumValveEvents_OnStateChangedEventHandler([In()] VacuumValveState State);
}
