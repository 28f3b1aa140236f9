/*
 * Declares managed wrappers for COM objects used in patterning. They cover an engine that starts,
 * pauses, resumes and resets pattern runs and raises state and progress events, and a factory that
 * creates shape objects. They also cover lists and groups that hold shapes and can be enumerated,
 * and a collection of X/Y points. None of the classes holds managed state. Every member is an
 * extern stub whose body the runtime supplies by forwarding the call to the COM object, so
 * behaviour, argument checks and failures come from that object. Shapes enter lists and groups
 * through Add as IPatternShape, and several classes read and write their contents as XML strings
 * through Load and Save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.Imaging.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// With ComImport and a Guid, constructing this class with new asks COM to create the object
    /// with that class ID. ClassInterfaceType.None means callers work through the implemented
    /// interfaces rather than a class interface. The ComSourceInterfaces string is a null-separated
    /// list of outgoing event interfaces ending in a double null. Those events surface as .NET
    /// events through the _Event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2DB9AAB1-21E8-4A1B-9864-304B2B5CF4B6")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternCleaningCrossSectionEvents\0\0")]
    [ComImport]
    public class PatternCleaningCrossSectionClass : IPatternCleaningCrossSection, PatternCleaningCrossSection, IPatternCleaningCrossSectionEvents_Event, IPatternShape, IPatternRectangleBase, IXMLPersist
    {
        /// <summary>
        /// Clone is declared three times: as the public member and as explicit implementations for
        /// IPatternShape and IPatternRectangleBase. None has a managed body, so a call through any
        /// of the three routes reaches the COM object, which returns the copy as an interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        /// <summary>
        /// Explicit implementation, so code holding the object as IPatternShape reaches this stub
        /// rather than the public Clone above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternRectangleBase.Clone();
        /// <summary>
        /// The XML text is marshalled as a COM BSTR; the COM object parses it and updates its own
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        /// <summary>
        /// The XML comes back through an out parameter as a BSTR, which the marshaler turns into a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        /// <summary>
        /// Read-only property whose getter the runtime implements by calling the COM object, so the
        /// value is whatever that object reports.
        /// </summary>
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Engine wrapper with the same run-control members and DispIds 3 to 24 as PatternEngineClass
    /// below, plus a pair of calls that set and read the electron and ion image data sources. It
    /// raises the same IPatternEngineEvents, so a handler written for one engine class can attach
    /// to either.
    /// </summary>
    [Guid("4A8E9CA9-FE4C-42FC-BAC8-27022FE5C405")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternEngineEvents\0\0")]
    public class PatternEngine2Class : IPatternEngine2, PatternEngine2, IPatternEngineEvents_Event
    {
        /// <summary>
        /// Start, Reset, Pause and Resume are paired with the IsStartable, IsPausable, IsResumable
        /// and IsResetable queries below. A caller can ask the COM object whether a transition is
        /// allowed before requesting it. What happens when a call arrives in the wrong state is
        /// decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Resume();
        /// <summary>
        /// Returns a bool from the COM object; the value reflects the engine's state at the moment
        /// of the call and can change once events fire.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool IsStartable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool IsPausable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool IsResumable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool IsResetable();
        /// <summary>
        /// Returns an int identifying the active pattern as the COM object reports it; the shown
        /// code gives no meaning to particular values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int ActivePattern();
        /// <summary>
        /// Steps the cleaning cross section forward a line; CleaningCrossSectionMoveToPreviousLine,
        /// under DispId 20, steps it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void CleaningCrossSectionMoveToNextLine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void ProceedWithNextPattern();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool IsProceedableWithNextPattern();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void CleaningCrossSectionMoveToPreviousLine();
        /// <summary>
        /// Takes the pattern identifier as an int passed by value; the COM object decides how to
        /// treat an identifier it does not know.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void StartOnePass([In] int PatternID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SyncBeamTravel([In] int IsStartable);
        /// <summary>
        /// Both sources are passed as COM interface pointers of type ImageDataSource, one for the
        /// electron side and one for the ion side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void SetDataSources(
          [In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource ElectronDataSource,
          [In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource IonDataSource);
        /// <summary>
        /// Both sources come back through out parameters, so the caller receives two interface
        /// references from a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void GetDataSources(
          [MarshalAs(UnmanagedType.Interface)] out ImageDataSource ElectronDataSource,
          [MarshalAs(UnmanagedType.Interface)] out ImageDataSource IonDataSource);
        /// <summary>
        /// Handlers attached here are wired to the COM object's IPatternEngineEvents connection
        /// point, so they run when the engine reports a state change or progress change.
        /// </summary>
        public virtual extern event IPatternEngineEvents_OnStateChangedEventHandler OnStateChanged;
        public virtual extern event IPatternEngineEvents_OnProgressChangedEventHandler OnProgressChanged;
    }

    /// <summary>
    /// Engine wrapper exposing the run-control members with the same DispIds as
    /// PatternEngine2Class. It also exposes a State property of type enPatterningState, but not the
    /// data source calls.
    /// </summary>
    [ComImport]
    [Guid("2A2628B7-2BB8-4173-9939-7635DE56EAB9")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternEngineEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PatternEngineClass : IPatternEngine, PatternEngine, IPatternEngineEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Resume();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool IsStartable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern bool IsPausable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool IsResumable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool IsResetable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int ActivePattern();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void CleaningCrossSectionMoveToNextLine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void ProceedWithNextPattern();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool IsProceedableWithNextPattern();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void CleaningCrossSectionMoveToPreviousLine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void StartOnePass([In] int PatternID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SyncBeamTravel([In] int IsStartable);
        /// <summary>
        /// State is read through a runtime-implemented getter, giving the engine's current
        /// enPatterningState value at the time of the call.
        /// </summary>
        public virtual extern enPatterningState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern event IPatternEngineEvents_OnStateChangedEventHandler OnStateChanged;
        public virtual extern event IPatternEngineEvents_OnProgressChangedEventHandler OnProgressChanged;
    }

    /// <summary>
    /// Exposes only enumeration in this class; the engines themselves are reached by iterating with
    /// foreach.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternEnginesEvents\0\0")]
    [ComImport]
    [Guid("6AB8FEEF-E5EA-4F7C-8B25-374176C827F8")]
    public class PatternEnginesClass : IPatternEngines, PatternEngines, IPatternEnginesEvents_Event, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM DISPID_NEWENUM. The custom marshaler turns the COM
        /// IEnumVARIANT into a managed IEnumerator, which is what lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Factory with no event source. Each Create method asks the COM object for a new shape and
    /// returns it as an interface pointer typed to the specific shape.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("F8AFC0DE-163E-4702-9C3D-4B15BFBB4745")]
    public class PatternFactoryClass : IPatternFactory, PatternFactory
    {
        /// <summary>
        /// Returns a new rectangle shape; the other Create methods follow the same pattern with
        /// DispIds 2 to 10, one per shape type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternRectangle CreateRectangle();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternCleaningCrossSection CreateCleaningCrossSection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternRegularCrossSection CreateRegularCrossSection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternBitmap CreateBitmap();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternLine CreateLine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternPolyLine CreatePolyLine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternCircle CreateCircle();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternGroup CreateGroup();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternStreamFile CreateStreamFile();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PatternPolygon CreatePolygon();
    }

    /// <summary>
    /// A group is itself an IPatternShape, so it can be cloned and saved as XML. It also holds
    /// other shapes that can be added, removed, enumerated or ungrouped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D7B4E129-600E-436B-AEC8-797B00087683")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternGroupEvents\0\0")]
    [ComImport]
    public class PatternGroupClass : IPatternGroup, PatternGroup, IPatternGroupEvents_Event, IPatternShape, IXMLPersist, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        /// <summary>
        /// Uses the DISPID_NEWENUM convention and the enumerator marshaler so the contained shapes
        /// can be iterated with foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// The shape is passed as an IPatternShape interface pointer, so any class implementing
        /// that interface, including another group, can be handed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        public virtual extern void Add(
          [In] [MarshalAs(UnmanagedType.Interface)] IPatternShape pShape);
        /// <summary>
        /// Removes by an int argument; whether it is a position or an ID is decided by the COM
        /// object, and out-of-range values are handled there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(259)]
        public virtual extern void Remove([In] int Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        public virtual extern void Ungroup();
        /// <summary>
        /// Explicit IPatternShape.Clone routes to the same COM method as the public Clone when the
        /// group is used through the shape interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();
        /// <summary>
        /// Load and Save follow the same BSTR marshalling as on the other shape classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternLineEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("A1578412-96A7-496B-9D2C-C42D6E5D816C")]
    public class PatternLineClass : IPatternLine, PatternLine, IPatternLineEvents_Event, IPatternShape, IXMLPersist
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// TypeLibType FCanCreate marks this list as creatable by clients, so new PatternListClass()
    /// creates a list object through COM. The list enumerates its shapes, accepts added shapes,
    /// removes by an int argument and persists to XML.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternListEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("43449378-6DDC-4B59-AD77-50C1D342CABB")]
    [ComImport]
    public class PatternListClass : IPatternList, PatternList, IPatternListEvents_Event, IXMLPersist, IEnumerable
    {
        /// <summary>
        /// DISPID_NEWENUM enumeration through the custom marshaler, so foreach yields the list's
        /// contents as managed objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Takes any IPatternShape; here Add and Remove use DispIds 2 and 3, unlike the group's 258
        /// and 259.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add(
          [In] [MarshalAs(UnmanagedType.Interface)] IPatternShape pShape);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Remove([In] int Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
    }

    /// <summary>
    /// Collection of pattern lists that exposes only enumeration in this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A2BC598F-71DD-4EDD-AE34-CDA7852A5A54")]
    [ComImport]
    public class PatternListsClass : IPatternLists, PatternLists, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Collection of X/Y coordinate pairs addressed by an int ID, with single-point and bulk add
    /// and alter calls, per-axis limit queries and a Count property.
    /// </summary>
    [Guid("535BD6AB-B36E-4D9B-9199-75D460D57AC8")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternPointsEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class PatternPointsClass : IPatternPoints, PatternPoints, IPatternPointsEvents_Event
    {
        /// <summary>
        /// Adds one point from two doubles passed by value; the X and Y values stay paired because
        /// they arrive in the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Add([In] double PositionX, [In] double PositionY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In] int ID);
        /// <summary>
        /// get_PositionY and set_PositionY share DispId 5 because together they form one COM
        /// property indexed by point ID. C# cannot declare such an indexed property, so they appear
        /// as SpecialName accessor methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(5)]
        public virtual extern double get_PositionY([In] int ID);
        /// <summary>
        /// Writes the Y coordinate of the point identified by ID; as with the getter, an unknown ID
        /// is handled by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(5)]
        public virtual extern void set_PositionY([In] int ID, [In] double PositionY);
        /// <summary>
        /// Reports the allowed range for X through two out doubles in a single call.
        /// PositionYLimits below does the same for Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void PositionXLimits(out double minimum, out double maximum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void PositionYLimits(out double minimum, out double maximum);
        /// <summary>
        /// Each argument crosses as a VARIANT (UnmanagedType.Struct), so the caller passes an
        /// object such as a managed double array, which the marshaler wraps for COM. X and Y values
        /// travel in separate arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void AddPoints(
          [In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionX,
          [In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionY);
        /// <summary>
        /// Uses the same VARIANT-wrapped pair of arguments as AddPoints, but applies them to
        /// existing points rather than appending.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void AlterPoints(
          [In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionX,
          [In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionY);
        /// <summary>
        /// Number of points as reported by the COM object at the time of the read.
        /// </summary>
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Reads the X coordinate of the point identified by ID through a runtime-implemented call
        /// to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double get_PositionX([In()] int ID);
    }

    /// <summary>
    /// Polyline shape with the same Clone, XML persistence and ID members as the line and
    /// rectangle-based shape classes above.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B0E758F0-F51F-4AA9-9C73-129394455E01")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPatternPolyLineEvents\0\0")]
    [ComImport]
    public class PatternPolyLineClass : IPatternPolyLine, PatternPolyLine, IPatternPolyLineEvents_Event, IPatternShape, IXMLPersist
    {
        /// <summary>
        /// Public Clone and the explicit IPatternShape.Clone below both forward to the COM object,
        /// so the copy returned is the same whichever reference type the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPatternShape Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern IPatternShape IPatternShape.Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
