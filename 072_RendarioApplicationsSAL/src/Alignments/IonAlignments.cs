/*
 * Wraps each ion-beam alignment interface in a generic object-model base class, with constructors
 * that only forward their arguments. The persistence-backed float items also pass a fixed
 * parameter path, and the X and Y items of beam shift, stigmator and quad steering each share one
 * path string. The pair memory tables forward two component names, and the AutoSave variant is
 * used for the source tip offset and the beam shift reference. The file ends with a float
 * parameter type, two actions, and an interface that groups six such parameters and inherits
 * IIsAvailable.
 */
using System.Windows;

using Rendario.Common.Metadata;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class GainRangeIon
        : ObjectModelControlItemInteger, IGainRangeIon
    {
        public GainRangeIon(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class MagnificationFilterIndex
        : ObjectModelControlItemInteger, IMagnificationFilterIndex
    {
        public MagnificationFilterIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class IonBeamBeamShiftXCorrection
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamBeamShiftXCorrection
    {
        /// <summary>
        /// The path is hard-coded and identical to the one in IonBeamBeamShiftYCorrection, so
        /// editing it in one class alone splits the X and Y items across two locations.
        /// </summary>
        public IonBeamBeamShiftXCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/BSCorr")
        {
        }
    }

    class IonBeamBeamShiftYCorrection
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamBeamShiftYCorrection
    {
        public IonBeamBeamShiftYCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/BSCorr")
        {
        }
    }

    class IonBeamStigmatorCorrectionFibi
        : ObjectModelControlItemFloatPair, IIonBeamStigmatorCorrectionFibi
    {
        /// <summary>
        /// Unlike the separate X and Y stigmator items below, this one is a float pair built from
        /// two component names and has no persistence path.
        /// </summary>
        public IonBeamStigmatorCorrectionFibi(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) :base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }

    class IonBeamStigmatorXCorrection
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamStigmatorXCorrection
    {
        public IonBeamStigmatorXCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/StigCorr")
        {
        }
    }

    class IonBeamStigmatorYCorrection
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamStigmatorYCorrection
    {
        public IonBeamStigmatorYCorrection(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/StigCorr")
        {
        }
    }

    class IonBeamQuadSteeringY
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamQuadSteeringY
    {
        public IonBeamQuadSteeringY(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/QuadSteering")
        {
        }
    }

    class IonBeamQuadSteeringX
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamQuadSteeringX
    {
        public IonBeamQuadSteeringX(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/QuadSteering")
        {
        }
    }

    /// <summary>
    /// V1 offset and total are both plain floats; for V2 only the offset takes a persistence path,
    /// while the total stays a plain float.
    /// </summary>
    class IonBeamV1_Offset
        : ObjectModelControlItemFloat, IIonBeamV1_Offset
    {
        public IonBeamV1_Offset(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    class IonBeamV1_Total
        : ObjectModelControlItemFloat, IIonBeamV1_Total
    {
        public IonBeamV1_Total(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    class IonBeamV2_Offset
        : ObjectModelControlItemFloatParameterPersistence, IIonBeamV2_Offset
    {
        public IonBeamV2_Offset(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName, "Microscope/IonOptics/V2_Align")
        {
        }
    }

    /// <summary>
    /// AutoSave flavour of the pair memory table, shared with IonBeamBeamShiftAlignReference; the
    /// first and second names are forwarded in order.
    /// </summary>
    class IonBeamSourceTipOffset
        : ObjectModelControlItemFloatPairMemoryTableAutoSave, IIonBeamSourceTipOffset
    {
        public IonBeamSourceTipOffset(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }

    class IonBeamBeamShiftAlignReference
        : ObjectModelControlItemFloatPairMemoryTableAutoSave, IIonBeamBeamShiftAlignReference
    {
        public IonBeamBeamShiftAlignReference(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }

    class IonBeamV2_Total
        : ObjectModelControlItemFloat, IIonBeamV2_Total
    {
        public IonBeamV2_Total(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// The suppressor alignment and V2 suppressor correction items are plain floats with no
    /// persistence path.
    /// </summary>
    class VSuppressorAlign
        : ObjectModelControlItemFloat, IVSuppressorAlign
    {
        public VSuppressorAlign(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    class V2SupCorr
        : ObjectModelControlItemFloat, IV2SupCorr
    {
        public V2SupCorr(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    class V2FibAlignFibi
        : ObjectModelControlItemFloat, IV2FibAlignFibi
    {
        public V2FibAlignFibi(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Float parameter type reused for each of the six members of IMagCorrIonAlignment.
    /// </summary>
    class MagCorr
        : ObjectModelParameterFloat, IMagCorr
    {
        public MagCorr(ISessionInformation sessionInfo, string objectName)
                    : base(sessionInfo, objectName)
        {
        }

    }

    /// <summary>
    /// Action item; like MagCorrSave, it adds nothing to the inherited action behaviour.
    /// </summary>
    class MagCorrAddRecord
        : ObjectModelAction, IMagCorrAddRecord
    {
        public MagCorrAddRecord(ISessionInformation sessionInfo, string objectName)
                    : base(sessionInfo, objectName)
        {
        }
    }

    class MagCorrSave
        : ObjectModelAction, IMagCorrSave
    {
        public MagCorrSave(ISessionInformation sessionInfo, string objectName)
                    : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Groups six read-only parameters, all of type IMagCorr, and inherits an availability check
    /// from IIsAvailable.
    /// </summary>
    interface IMagCorrIonAlignment:IIsAvailable
    {
        IMagCorr MagCorrFX
        {
            get;
        }
        IMagCorr MagCorrFY
        {
            get;
        }
        IMagCorr MagCorrLX
        {
            get;
        }
        IMagCorr MagCorrLY
        {
            get;
        }

        /// <summary>
        /// The two angles share the IMagCorr type with MagCorrFX through MagCorrLY, so they carry
        /// the same float parameter behaviour.
        /// </summary>
        IMagCorr OrthoAngle
        {
            get;
        }

        IMagCorr AlignAngle
        {
            get;
        }
    }
}
