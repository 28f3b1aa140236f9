/*
 * Wraps electron-beam optics and correction items from the session object model as typed SAL
 * interfaces. Most classes only forward the session and object name to a base class chosen for the
 * item's shape: a boolean, a float, a float pair, or a memory-table pair. The electron stigmator
 * adds a few things: it builds a child rotation-offset item named after itself, and it can reset
 * itself when the underlying object supports memory. Some wrappers also set the base flag
 * canUseLogicalLimits in their constructor, while the others leave the base value unchanged.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// This is a voltage pair whose base class adds a memory table; firstName and secondName pick
    /// the two components within objectName.
    /// </summary>
    internal class ElectronBeamStigmator : ObjectModelControlItemFloatPairMemoryTable<Rendario.Common.Quantities.Voltage>, IElectronBeamStigmator
    {
        /// <summary>
        /// It is created once in the constructor and returned by the property every time, so all
        /// callers share one instance.
        /// </summary>
        private readonly IAutoRotationOffset autoRotationOffset;
        public ElectronBeamStigmator(Infrastructure.ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {
            // The child is addressed by appending ".AutoRotationOffset" to the stigmator's own
            // name; for example, "Stig" becomes "Stig.AutoRotationOffset".
            this.autoRotationOffset = new AutoRotationOffset(sessionInfo, objectName + ".AutoRotationOffset");
        }

        /// <summary>
        /// The reset works only if the base object-model object also implements IMemory; otherwise
        /// the call fails rather than doing nothing.
        /// </summary>
        public void Reset()
        {
            var memory = this.OMObject as IMemory;
            if (memory != null)
            {
                memory.Reset();
            }
            else
            {
                // Callers must be ready for NotSupportedException when the underlying object does
                // not support memory.
                throw new NotSupportedException("Stigmator reset is not supported!");
            }
        }

        public IAutoRotationOffset AutoRotationOffset
        {
            get { return this.autoRotationOffset; }
        }
    }

    internal class AutoRotationOffset : ObjectModelParameterFloat<Rendario.Common.Quantities.Angle>, IAutoRotationOffset
    {
        public AutoRotationOffset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Rotation offset, beam shift and working distance set this base flag; the other
            // wrappers in this file leave it at the base default.
            this.canUseLogicalLimits = true;
        }
    }

    internal class AutoScanRotation : ObjectModelControlItemFloat<Rendario.Common.Quantities.Angle>, IAutoScanRotation
    {
        public AutoScanRotation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// No quantity type argument is given, so this zoom value is a plain float with no unit.
    /// </summary>
    internal class ElectronBeamCrossOverZoom : ObjectModelControlItemFloat, IElectronBeamCrossOverZoom
    {
        public ElectronBeamCrossOverZoom(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class MagnificationCorrectionIsOn : ObjectModelControlItemBoolean, IMagnificationCorrectionIsOn
    {
        public MagnificationCorrectionIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class SinglePointMagnificationIsOn : ObjectModelControlItemBoolean, ISinglePointMagnificationIsOn
    {
        public SinglePointMagnificationIsOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// This is a float pair with no quantity type, unlike the Length-typed beam shift.
    /// </summary>
    internal class MagnificationSinglePointCorrection : ObjectModelParameterFloatPair, IMagnificationSinglePointCorrection
    {
        public MagnificationSinglePointCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// It uses the non-generic float parameter, so the value is unitless, as is the scan-rotation
    /// correction below.
    /// </summary>
    internal class OrthogonalitySinglePointCorrection : ObjectModelParameterFloat, IOrthogonalitySinglePointCorrection
    {
        public OrthogonalitySinglePointCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ScanRotationSinglePointCorrection : ObjectModelParameterFloat, IScanRotationSinglePointCorrection
    {
        public ScanRotationSinglePointCorrection(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class LandingEnergy : ObjectModelControlItemFloat<Rendario.Common.Quantities.Voltage>, ILandingEnergy
    {
        public LandingEnergy(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class StageBias : ObjectModelControlItemFloat<Rendario.Common.Quantities.Voltage>, IStageBias
    {
        public StageBias(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class BeamDecelerationEnabled : ObjectModelControlItemBoolean, IBeamDecelerationEnabled
    {
        public BeamDecelerationEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// The component names are fixed to "X" and "Y" here, while the stigmators take their component
    /// names from the caller.
    /// </summary>
    internal class BeamShift : ObjectModelControlItemFloatPair<Rendario.Common.Quantities.Length>, IBeamShift
    {
        public BeamShift(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName, "X", "Y")
        {
            this.canUseLogicalLimits = true;
        }
    }

    internal class ElectronBeamAutoBeamMode : ObjectModelControlItemBoolean, IElectronBeamAutoBeamMode
    {
        public ElectronBeamAutoBeamMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ElectronBeamSourceIsFilamentBlown : ObjectModelParameterBoolean, IElectronBeamSourceIsFilamentBlown
    {
        public ElectronBeamSourceIsFilamentBlown(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// It derives from the NoDegauss variant of the float control item, not the plain one that the
    /// other float controls use.
    /// </summary>
    internal class WorkingDistance : ObjectModelControlItemFloatNoDegauss<Rendario.Common.Quantities.Length>, IWorkingDistance
    {
        public WorkingDistance(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.canUseLogicalLimits = true;
        }
    }
}
