/*
 * Defines the internal alignment objects, each a thin subclass of an ObjectModel base class that
 * also implements a matching interface from the Alignments namespace. Constructors only forward
 * the session information and object name to the base, plus the two component names for pair types
 * or a fixed path string for parameter-persistence types. All value handling, table access and
 * action triggering therefore happens in those base classes. Only two types add members: the HT
 * conditioning value converts a Voltage to a double for an asynchronous set, and the FEG state
 * machine reports a fixed state. The types do not reference one another, and the only input they
 * share is the ISessionInformation each constructor receives.
 */
using System;
using System.Linq;
using System.Windows;

using Rendario.Common.Quantities;

using Rendario.InterfaceMethodLogger.LoggerCore;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Alignments;

using Rendario.Imaging.Ripl.FileIO;
using Rendario.Imaging.Ripl.BasicImage;

using Rendario.Common.Adorned.Image;
using Rendario.Common.Rendering.ImageProcessing;


namespace Rendario.Applications.SAL.Alignments
{
    #region Electron beam tilt

    #region ElectronBeamSourceTiltTotal

    /// <summary>
    /// Electron-beam source tilt as a pair of floats. All reading and writing comes from
    /// ObjectModelControlItemFloatPair, and this class adds only the constructor and the interface.
    /// Every class here carries this same logging attribute with LogOptions.All and two
    /// typeof(object) arguments, so changing logging for one type means editing that type's own
    /// attribute.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamSourceTiltTotal : ObjectModelControlItemFloatPair, Rendario.Applications.SAL.Alignments.IElectronBeamSourceTiltTotal
    {
        #region Constructors

        /// <summary>
        /// firstName and secondName are forwarded unchanged with objectName. The caller decides
        /// which component each one names, so swapping the two arguments swaps the values the base
        /// works with.
        /// </summary>
        public ElectronBeamSourceTiltTotal(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(
            sessionInfo, objectName, firstName, secondName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamLensAlignment

    /// <summary>
    /// Same shape as the tilt pair, but derived from ObjectModelControlItemFloatPairMemoryTable, so
    /// that base's memory-table behavior applies to this lens alignment. Nothing is overridden.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamLensAlignment : ObjectModelControlItemFloatPairMemoryTable, Rendario.Applications.SAL.Alignments.IElectronBeamLensAlignment
    {
        #region Constructors

        public ElectronBeamLensAlignment(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) 
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamFocusCentering

    /// <summary>
    /// Focus centering values, also built on the memory-table float-pair base. Its on/off switch is
    /// a separate object, ElectronBeamFocusCenteringIsOn, and nothing in either class links the
    /// two.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamFocusCentering : ObjectModelControlItemFloatPairMemoryTable, Rendario.Applications.SAL.Alignments.IElectronBeamFocusCentering
    {
        #region Constructors

        public ElectronBeamFocusCentering(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamFocusCenteringIsOn

    /// <summary>
    /// Boolean control item built from the object name alone, since a single boolean has no
    /// components to name.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamFocusCenteringIsOn : ObjectModelControlItemBoolean, Rendario.Applications.SAL.Alignments.IElectronBeamFocusCenteringIsOn
    {
        #region Constructors

        public ElectronBeamFocusCenteringIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamMagnificationIndex

    /// <summary>
    /// Integer control item. The class applies no bounds of its own, so any range check on the
    /// index is left to ObjectModelControlItemInteger.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamMagnificationIndex : ObjectModelControlItemInteger, Rendario.Applications.SAL.Alignments.IElectronBeamMagnificationIndex
    {
        #region Constructors

        public ElectronBeamMagnificationIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamAutoRotationIsOn

    /// <summary>
    /// Boolean control item with no added behavior beyond its constructor.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamAutoRotationIsOn : ObjectModelControlItemBoolean, Rendario.Applications.SAL.Alignments.IElectronBeamAutoRotationIsOn
    {
        #region Constructors

        public ElectronBeamAutoRotationIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamDirectHTValueForConditioning

    /// <summary>
    /// Float control item typed with Voltage, unlike the untyped ObjectModelControlItemFloat used
    /// by the other single-float types here. Apart from FegStateMachine, it is the only type that
    /// declares a member besides its constructor.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamDirectHTValueForConditioning : ObjectModelControlItemFloat<Voltage>, Rendario.Applications.SAL.Alignments.IElectronBeamDirectHTValueForConditioning
    {
        #region Constructors

        public ElectronBeamDirectHTValueForConditioning(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion

        /// <summary>
        /// Declared with new, so it hides rather than overrides the base SetTargetValueAsync. A
        /// caller holding this object through a base-class reference reaches the base method, not
        /// this conversion.
        /// </summary>
        public new void SetTargetValueAsync(Voltage newValue)
        {
            // The Voltage is cast first to Quantity and then to double, so the base receives a
            // bare number. The synchronous-looking SetTargetValue is called with
            // CallType.Asynchronous instead of delegating to the base async method.
            SetTargetValue((double)(Quantity)newValue, CallType.Asynchronous); 
        }
    }
    #endregion

    #region FegStateMachine

    /// <summary>
    /// Implements IFegStateMachine directly on ObjectModelObject rather than on a control-item
    /// base. It has no typed value; its only state-related members are the event and the property
    /// below.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class FegStateMachine : ObjectModelObject, Rendario.Applications.SAL.Alignments.IFegStateMachine
    {
        #region IFegStateMachine Members

        /// <summary>
        /// Field-like event whose arguments carry a FegState. As a field-like event, it can be
        /// invoked only from inside this class.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.FegState>> Changed;

        /// <summary>
        /// Explicit interface implementation, so State is reachable only through an
        /// IFegStateMachine reference, not through a variable typed as FegStateMachine.
        /// </summary>
        Rendario.Applications.SAL.FegState Rendario.Applications.SAL.Alignments.IFegStateMachine.State
        {
            get
            {
                // Returns the constant obtained by casting -1 to FegState on every call, without
                // consulting the session or the base. A comparison with a named FegState member
                // matches only if that member is defined as -1.
                return (Rendario.Applications.SAL.FegState)(-1);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Passes on only the session information and object name; there are no component names and
        /// no persistence path.
        /// </summary>
        public FegStateMachine(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion


    #endregion

    #region IonBeamApertureOffsetPosition

    /// <summary>
    /// Ion-beam aperture offset as a float pair, using the same base and constructor shape as
    /// IonBeamAperturePosition below. The two objects are independent of each other.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamApertureOffsetPosition : ObjectModelControlItemFloatPair, Rendario.Applications.SAL.Alignments.IIonBeamApertureOffsetPosition
    {
        #region Constructors

        public IonBeamApertureOffsetPosition(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        #endregion
    }
    #endregion

    #region IonBeamAperturePosition

    /// <summary>
    /// Aperture position pair with caller-supplied component names and no behavior beyond the base.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamAperturePosition : ObjectModelControlItemFloatPair, Rendario.Applications.SAL.Alignments.IIonBeamAperturePosition
    {
        #region Constructors

        public IonBeamAperturePosition(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        #endregion
    }
    #endregion

    #region AlignAngleCorrIon

    /// <summary>
    /// Single untyped float control item; like OrthoAngleCorrIon, it adds nothing beyond the
    /// constructor.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class AlignAngleCorrIon : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IAlignAngleCorrIon
    {
        #region Constructors

        public AlignAngleCorrIon(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region OrthoAngleCorrIon

    /// <summary>
    /// Single untyped float control item built from the object name only.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class OrthoAngleCorrIon : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IOrthoAngleCorrIon
    {
        #region Constructors

        public OrthoAngleCorrIon(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region MlfCorrIon

    /// <summary>
    /// Float pair whose two component names come from the caller, as with the other
    /// ObjectModelControlItemFloatPair types here.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class MlfCorrIon : ObjectModelControlItemFloatPair, Rendario.Applications.SAL.Alignments.IMlfCorrIon
    {
        #region Constructors

        public MlfCorrIon(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        #endregion
    }
    #endregion

    #region GainRangeIon

    /// <summary>
    /// Integer control item; like the other integer types, it sets no limits of its own.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class GainRangeIon : ObjectModelControlItemInteger, Rendario.Applications.SAL.Alignments.IGainRangeIon
    {
        #region Constructors

        public GainRangeIon(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region MagnificationFilterIndex

    /// <summary>
    /// Integer control item with no added behavior.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class MagnificationFilterIndex : ObjectModelControlItemInteger, Rendario.Applications.SAL.Alignments.IMagnificationFilterIndex
    {
        #region Constructors

        public MagnificationFilterIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region IonBeamBeamShiftXCorrection

    /// <summary>
    /// First of the ObjectModelControlItemFloatParameterPersistence types. The X and Y beam-shift
    /// corrections are two separate objects, not one pair, and each is bound to its own fixed path.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamBeamShiftXCorrection : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamBeamShiftXCorrection
    {
        #region Constructors

        /// <summary>
        /// The path is a literal in code rather than a constructor argument. Every instance
        /// therefore hands the base this same path, whatever objectName it is given.
        /// </summary>
        public IonBeamBeamShiftXCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/BSCorrX")
        { }

        #endregion
    }
    #endregion

    #region IonBeamBeamShiftYCorrection

    /// <summary>
    /// Y counterpart of the beam-shift correction. Its path differs from the X class only in the
    /// last segment, so an edit to either string affects only that axis.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamBeamShiftYCorrection : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamBeamShiftYCorrection
    {
        #region Constructors

        public IonBeamBeamShiftYCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/BSCorrY")
        { }

        #endregion
    }
    #endregion

    #region IonBeamStigmatorCorrectionFibi

    /// <summary>
    /// Stigmator correction as a float pair with caller-supplied names. By contrast, the X and Y
    /// stigmator corrections below are separate persistence objects with fixed paths.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamStigmatorCorrectionFibi : ObjectModelControlItemFloatPair, Rendario.Applications.SAL.Alignments.IIonBeamStigmatorCorrectionFibi
    {
        #region Constructors

        public IonBeamStigmatorCorrectionFibi(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }
        #endregion
    }
    #endregion

    #region IonBeamStigmatorXCorrection

    /// <summary>
    /// X stigmator correction; the fixed path passed to the base ends in StigCorrX.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamStigmatorXCorrection : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamStigmatorXCorrection
    {
        #region Constructors

        public IonBeamStigmatorXCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/StigCorrX")
        { }

        #endregion
    }
    #endregion

    #region IonBeamStigmatorYCorrection

    /// <summary>
    /// Y stigmator correction; the fixed path passed to the base ends in StigCorrY.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamStigmatorYCorrection : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamStigmatorYCorrection
    {
        #region Constructors

        public IonBeamStigmatorYCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/StigCorrY")
        { }

        #endregion
    }
    #endregion

    #region IonBeamQuadSteeringY

    /// <summary>
    /// Y quad steering, declared before its X counterpart. The order has no effect, since each
    /// class is independent and carries its own fixed path.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamQuadSteeringY : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamQuadSteeringY
    {
        #region Constructors

        public IonBeamQuadSteeringY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/QuadSteeringY")
        { }

        #endregion
    }
    #endregion

    #region IonBeamQuadSteeringX

    /// <summary>
    /// X quad steering; same base and constructor shape as the Y class, differing only in the path
    /// literal.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamQuadSteeringX : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamQuadSteeringX
    {
        #region Constructors

        public IonBeamQuadSteeringX(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/QuadSteeringX")
        { }

        #endregion
    }
    #endregion

    #region IonBeamV1_Offset

    /// <summary>
    /// V1 offset as a plain control float. Unlike the V2 offset further down, it has no persistence
    /// path.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamV1_Offset : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IIonBeamV1_Offset
    {
        #region Constructors

        public IonBeamV1_Offset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region IonBeamV1_Total

    /// <summary>
    /// V1 total, also a plain control float without a persistence path.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamV1_Total : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IIonBeamV1_Total
    {
        #region Constructors

        public IonBeamV1_Total(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region IonBeamV2_Offset

    /// <summary>
    /// V2 offset on the parameter-persistence base. Its path ends in V2_Offset, matching the class
    /// suffix.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamV2_Offset : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamV2_Offset
    {
        #region Constructors

        public IonBeamV2_Offset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "Microscope/IonOptics/V2_Offset")
        { }
        #endregion
    }
    #endregion

    #region IonBeamV2_Total

    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamV2_Total : ObjectModelControlItemFloatParameterPersistence, Rendario.Applications.SAL.Alignments.IIonBeamV2_Total
    {
        #region Constructors

        /// <summary>
        /// The path ends in V2_Align, not V2_Total, so searching the path strings for the class
        /// suffix will not find this one.
        /// </summary>
        public IonBeamV2_Total(ISessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName, "Microscope/IonOptics/V2_Align")
        { }
        #endregion
    }
    #endregion

    #region IonBeamSourceTipOffset

    /// <summary>
    /// Float pair on ObjectModelControlItemFloatPairMemoryTableAutoSave, so any auto-save comes
    /// from that base. The component names are supplied by the caller.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamSourceTipOffset : ObjectModelControlItemFloatPairMemoryTableAutoSave, Rendario.Applications.SAL.Alignments.IIonBeamSourceTipOffset
    {
        #region Constructors

        public IonBeamSourceTipOffset(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }
        #endregion
    }
    #endregion

    #region IonBeamBeamShiftAlignReference

    /// <summary>
    /// Same auto-save memory-table pair base as the source tip offset, with the same four-argument
    /// constructor.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class IonBeamBeamShiftAlignReference : ObjectModelControlItemFloatPairMemoryTableAutoSave, Rendario.Applications.SAL.Alignments.IIonBeamBeamShiftAlignReference
    {
        #region Constructors

        public IonBeamBeamShiftAlignReference(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }
        #endregion
    }
    #endregion

    #region VSuppressorAlign

    /// <summary>
    /// Plain control float with no added members.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class VSuppressorAlign : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IVSuppressorAlign
    {
        #region Constructors

        public VSuppressorAlign(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region V2SupCorr

    /// <summary>
    /// Plain control float; the class adds nothing to ObjectModelControlItemFloat.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class V2SupCorr : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IV2SupCorr
    {
        #region Constructors

        public V2SupCorr(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region V2FibAlignFibi

    /// <summary>
    /// Plain control float built from the session information and object name only.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class V2FibAlignFibi : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IV2FibAlignFibi
    {
        #region Constructors

        public V2FibAlignFibi(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region MagCorr

    /// <summary>
    /// Built on ObjectModelParameterFloat, a parameter base, rather than the control-item bases
    /// used by most single-float types here.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class MagCorr : ObjectModelParameterFloat, Rendario.Applications.SAL.Alignments.IMagCorr
    {
        #region Constructors

        public MagCorr(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region MagCorrAddRecord

    /// <summary>
    /// Action object on ObjectModelAction; triggering is handled entirely by the base. Nothing in
    /// this file ties it to MagCorrSave or fixes an order between adding a record and saving.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class MagCorrAddRecord : ObjectModelAction, Rendario.Applications.SAL.Alignments.IMagCorrAddRecord
    {
        #region Constructors

        public MagCorrAddRecord(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region MagCorrSave

    /// <summary>
    /// Separate action object; invoking it does not invoke MagCorrAddRecord, and the reverse is
    /// also true.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class MagCorrSave : ObjectModelAction, Rendario.Applications.SAL.Alignments.IMagCorrSave
    {
        #region Constructors

        public MagCorrSave(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region AlignmentScanRotation

    /// <summary>
    /// Plain control float for the scan rotation used in alignment.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class AlignmentScanRotation : ObjectModelControlItemFloat, Rendario.Applications.SAL.Alignments.IAlignmentScanRotation
    {
        #region Constructors

        public AlignmentScanRotation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamCorrSpotShiftCustom

    /// <summary>
    /// Memory-table float pair with caller-supplied component names, like the lens alignment and
    /// focus centering types.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamCorrSpotShiftCustom : ObjectModelControlItemFloatPairMemoryTable, Rendario.Applications.SAL.Alignments.IElectronBeamCorrSpotShiftCustom
    {
        #region Constructors

        public ElectronBeamCorrSpotShiftCustom(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamGunShiftCustom

    /// <summary>
    /// Memory-table float pair; its constructor has the same shape as the spot-shift type above.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamGunShiftCustom : ObjectModelControlItemFloatPairMemoryTable, Rendario.Applications.SAL.Alignments.IElectronBeamGunShiftCustom
    {
        #region Constructors

        public ElectronBeamGunShiftCustom(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        { }

        #endregion
    }
    #endregion

    #region AutoGunTiltAlignment

    /// <summary>
    /// Action object with no parameters of its own; any arguments or completion handling belong to
    /// ObjectModelAction.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class AutoGunTiltAlignment : ObjectModelAction, Rendario.Applications.SAL.Alignments.IAutoGunTiltAlignment
    {
        #region Constructors

        public AutoGunTiltAlignment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamUBeamIndex

    /// <summary>
    /// Integer control item holding an index. It is not linked in code to the deflection table
    /// below.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamUBeamIndex : ObjectModelControlItemInteger, Rendario.Applications.SAL.Alignments.IElectronBeamUBeamIndex
    {
        #region Constructors

        public ElectronBeamUBeamIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamUBeamDeflectionTable

    /// <summary>
    /// Table object on ObjectModelTable1D2D; lookups and storage come from that base.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamUBeamDeflectionTable : ObjectModelTable1D2D, Rendario.Applications.SAL.Alignments.IElectronBeamUBeamDeflectionTable
    {
        #region Constructors

        public ElectronBeamUBeamDeflectionTable(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion


    }
    #endregion

    #region ElectronBeamShiftCorrAngleHRToUHR

    /// <summary>
    /// Another ObjectModelTable1D2D with only a constructor, so it reads and writes exactly as the
    /// deflection table does.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamShiftCorrAngleHRToUHR : ObjectModelTable1D2D, Rendario.Applications.SAL.Alignments.IElectronBeamShiftCorrAngleHRToUHR
    {
        #region Constructors

        public ElectronBeamShiftCorrAngleHRToUHR(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamInColumnCrossoverAngularOffset

    /// <summary>
    /// Uses ObjectModelTable1D1D rather than the 1D2D base, so it holds a different table shape
    /// from the electron-beam tables above.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamInColumnCrossoverAngularOffset : ObjectModelTable1D1D, Rendario.Applications.SAL.Alignments.IElectronBeamInColumnCrossoverAngularOffset
    {
        #region Constructors

        public ElectronBeamInColumnCrossoverAngularOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamInColumnCrossoverRadialOffset

    /// <summary>
    /// ObjectModelTable1D1D like the angular offset table. The two are separate objects with no
    /// shared state here.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamInColumnCrossoverRadialOffset : ObjectModelTable1D1D, Rendario.Applications.SAL.Alignments.IElectronBeamInColumnCrossoverRadialOffset
    {
        #region Constructors

        public ElectronBeamInColumnCrossoverRadialOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamTipC0CorrectionTable

    /// <summary>
    /// ObjectModelTable1D2D with no added behavior.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamTipC0CorrectionTable : ObjectModelTable1D2D, Rendario.Applications.SAL.Alignments.IElectronBeamTipC0CorrectionTable
    {
        #region Constructors

        public ElectronBeamTipC0CorrectionTable(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion

    #region ElectronBeamSlitDisplacement

    /// <summary>
    /// Float pair on ObjectModelParameterFloatPair. Unlike the control-item pairs, its constructor
    /// takes no component names, only the session information and object name.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamSlitDisplacement : ObjectModelParameterFloatPair, Rendario.Applications.SAL.Alignments.IElectronBeamSlitDisplacement
    {
        #region Constructors

        public ElectronBeamSlitDisplacement(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        #endregion
    }
    #endregion

    #region ElectronBeamTipDisplacement

    /// <summary>
    /// Same parameter float-pair base and two-argument constructor as the slit displacement.
    /// </summary>
    [LogInterfaceMethodCalls(LogOptions.All, typeof(object), typeof(object))]
    class ElectronBeamTipDisplacement : ObjectModelParameterFloatPair, Rendario.Applications.SAL.Alignments.IElectronBeamTipDisplacement
    {
        #region Constructors

        public ElectronBeamTipDisplacement(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }
        #endregion
    }
    #endregion
}
