/*
 * Wraps lower octupole settings as public control items: two isolation mode switches, DC beam
 * deflection in X and Y, and the DC stigmator prescaler, X and Y values, all typed as Length. The
 * classes only forward the session and object name to their bases. The two deflection items also
 * set the logical-limits flag, which the stigmator items leave unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    public class InIsolationMode : ObjectModelControlItemBoolean, IInIsolationMode
    {
        public InIsolationMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    public class MeridianLowerStigIsolation : ObjectModelControlItemBoolean, IMeridianLowerStigIsolation
    {
        public MeridianLowerStigIsolation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    public class BeamDeflectionDCX : ObjectModelControlItemFloat<Length>, IBeamDeflectionDCX
    {
        public BeamDeflectionDCX(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Sets the base class's canUseLogicalLimits flag; BeamDeflectionDCY does the same, so
            // the X and Y deflection items are configured alike.
            this.canUseLogicalLimits = true;
        }
    }

    public class BeamDeflectionDCY : ObjectModelControlItemFloat<Length>, IBeamDeflectionDCY
    {
        public BeamDeflectionDCY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.canUseLogicalLimits = true;
        }
    }

    /// <summary>
    /// No logical-limits flag is set for the stigmator items, so they keep whatever the base class
    /// defaults to.
    /// </summary>
    public class StigmatorDCPrescaler : ObjectModelControlItemFloat<Length>, IStigmatorDCPrescaler
    {
        public StigmatorDCPrescaler(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }
    
    public class StigmatorDCX : ObjectModelControlItemFloat<Length>, IStigmatorDCX
    {
        public StigmatorDCX(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

    public class StigmatorDCY : ObjectModelControlItemFloat<Length>, IStigmatorDCY
    {
        public StigmatorDCY(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
    }

}
