/*
 * Wraps the beam current as a float control item of type Current. Reads of TargetValue come from
 * the base item, but writes skip the base setter and go to the owning Beam's SetBeamCurrent.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Beams
{
    class BeamCurrent : ObjectModelControlItemFloat<Current>, IBeamCurrent
    {
        private Beam beam;

        public BeamCurrent(ISessionInformation sessionInfo, string objectName, Beam beam)
            : base(sessionInfo, objectName)
        {
            this.beam = beam;
        }

        public override Current TargetValue
        {
            get
            {
                return base.TargetValue;
            }

            set
            {
                this.beam.SetBeamCurrent(value);
            }
        }
    }
}
