/*
 * Reads the specimen offset as an instrument position parameter and exposes it as a converted
 * Position. The parameter is resolved by the base class from the path constant and the session.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using XT = Rendario.XT.Instrument.gen;
using DEV = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    internal class QuarterWaferSpecimenOffset : ObjectModelObject, IQuarterWaferSpecimenOffset
    {
        private const string SpecimenOffset = "Instrument.Alignments.Exchange.SpecimenOffset";
        public QuarterWaferSpecimenOffset(ISessionInformation sessionInfo)
            : base(sessionInfo, SpecimenOffset)
        { }

        public Position ActualValue
        {
            // The conversion keeps x, y and z as base-unit Lengths and r, t and b as degrees.
            get { return Positioning.PositionTypeExtension.ConvertFromXtPosition(this.GetOMObject<XT.IParameterPosition2>().Value); }
        }

        public event EventHandler<Rendario.EventArgs<Position>> ActualValueChanged;
        /// <summary>
        /// Subscribers receive exactly the Position passed in; no conversion or validation is done
        /// here.
        /// </summary>
        protected void OnValueChanged(Position value)
        {
            EventHandler<Rendario.EventArgs<Position>> handler = this.ActualValueChanged;
            if (handler != null)
                handler(this, new Rendario.EventArgs<Position>(value));
        }
    }
}
