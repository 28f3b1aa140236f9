/*
 * Binds each electron-beam alignment interface to a generic object-model base class without adding
 * members of its own. Every constructor only forwards the session information and object name to
 * its base, and the pair table classes also forward two component names in the order received. All
 * behaviour therefore comes from the inherited bases. The choice of base fixes the shape of each
 * item: a single float or integer, a float pair table, a one-to-one or one-to-two dimensional
 * table, a parameter pair, or an action.
 */
using Rendario.Applications.SAL.Patterning;
using Rendario.Common.Metadata;
using System.Windows;

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class AlignmentScanRotation
        : ObjectModelControlItemFloat, IAlignmentScanRotation
    {
        public AlignmentScanRotation(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Float pair memory table; firstName and secondName are passed to the base unchanged and in
    /// order, so swapping them at a call site swaps the two components.
    /// </summary>
    class ElectronBeamCorrSpotShiftCustom
        : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamCorrSpotShiftCustom
    {
        public ElectronBeamCorrSpotShiftCustom(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }

    /// <summary>
    /// Same base and constructor shape as ElectronBeamCorrSpotShiftCustom; only the implemented
    /// interface differs.
    /// </summary>
    class ElectronBeamGunShiftCustom
        : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamGunShiftCustom
    {
        public ElectronBeamGunShiftCustom(ISessionInformation sessionInfo, string objectName, string firstName, string secondName) : base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }

    /// <summary>
    /// An action item rather than a value: it exposes the inherited action behaviour under the auto
    /// gun tilt interface.
    /// </summary>
    class AutoGunTiltAlignment
        : ObjectModelAction, IAutoGunTiltAlignment
    {
        public AutoGunTiltAlignment(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    class ElectronBeamMagnificationIndex
        : ObjectModelControlItemInteger, IElectronBeamMagnificationIndex
    {
        public ElectronBeamMagnificationIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// One-dimensional to one-dimensional table, sharing its base with
    /// ElectronBeamInColumnCrossoverRadialOffset; the two differ only by interface.
    /// </summary>
    class ElectronBeamInColumnCrossoverAngularOffset
        : ObjectModelTable1D1D, IElectronBeamInColumnCrossoverAngularOffset
    {
        public ElectronBeamInColumnCrossoverAngularOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Table mapping one dimension to two, the same base used by the tip correction and deflection
    /// tables below.
    /// </summary>
    class ElectronBeamShiftCorrAngleHRToUHR
        : ObjectModelTable1D2D, IElectronBeamShiftCorrAngleHRToUHR
    {
        public ElectronBeamShiftCorrAngleHRToUHR(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class ElectronBeamInColumnCrossoverRadialOffset
        : ObjectModelTable1D1D, IElectronBeamInColumnCrossoverRadialOffset
    {
        public ElectronBeamInColumnCrossoverRadialOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class ElectronBeamTipC0CorrectionTable
        : ObjectModelTable1D2D, IElectronBeamTipC0CorrectionTable
    {
        public ElectronBeamTipC0CorrectionTable(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class ElectronBeamUBeamDeflectionTable
        : ObjectModelTable1D2D, IElectronBeamUBeamDeflectionTable
    {
        public ElectronBeamUBeamDeflectionTable(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    class ElectronBeamUBeamIndex
        : ObjectModelControlItemInteger, IElectronBeamUBeamIndex
    {
        public ElectronBeamUBeamIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }


    /// <summary>
    /// Parameter pair rather than a control item pair, like ElectronBeamTipDisplacement, so no
    /// component names are passed.
    /// </summary>
    class ElectronBeamSlitDisplacement
            : ObjectModelParameterFloatPair, IElectronBeamSlitDisplacement
    {
        public ElectronBeamSlitDisplacement(ISessionInformation sessionInfo, string objectName)
                    : base(sessionInfo, objectName)
        {
        }
    }

    class ElectronBeamTipDisplacement
            : ObjectModelParameterFloatPair, IElectronBeamTipDisplacement
    {
        public ElectronBeamTipDisplacement(ISessionInformation sessionInfo, string objectName)
                    : base(sessionInfo, objectName)
        {
        }
    }
}
