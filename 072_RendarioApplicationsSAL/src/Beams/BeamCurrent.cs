/*
 * Represents a beam current as a typed control item: reads come from the object-model base class,
 * while every write is handed to the owning Beam instead of the base setter.
 */
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class BeamCurrent : Infrastructure.ObjectModelControlItemFloat<Rendario.Common.Quantities.Current>, IBeamCurrent
    {
        private Beam beam;

        public BeamCurrent(Infrastructure.ISessionInformation sessionInfo, string objectName, Beam beam)
            :base(sessionInfo, objectName)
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
                // The base setter is never called here, so Beam.SetBeamCurrent alone decides how a
                // new target current is applied.
                this.beam.SetBeamCurrent(value);
            }
        }
    }
}
