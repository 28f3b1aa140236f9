/*
 * Reads the specimen offset rotation as a float parameter and treats the number as degrees. It
 * raises changes as Angle events using the same unit.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using DEV = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    internal partial class QuarterWaferSpecimenOffsetR : ObjectModelObject, IQuarterWaferSpecimenOffsetR
    {
        private const string SubSpecimenOffsetR = "Instrument.Alignments.Exchange.SubSpecimenOffsetR";

        public Angle ActualValue
        {
            get { return new Angle(this.GetOMObject<DEV.IParameterFloat>().Value, AngleUnit.Degree); }
        }

        public event EventHandler<Rendario.EventArgs<Angle>> ActualValueChanged;
        /// <summary>
        /// Both this handler and ActualValue interpret the double as degrees. A value of 90.0
        /// therefore becomes a 90° Angle on either path.
        /// </summary>
        private void events_OnValueChanged(double value)
        {
            EventHandler<Rendario.EventArgs<Angle>> handler = this.ActualValueChanged;
            if (handler != null)
                handler(this, new Rendario.EventArgs<Angle>(new Angle(value, AngleUnit.Degree)));
        }
    }
}
