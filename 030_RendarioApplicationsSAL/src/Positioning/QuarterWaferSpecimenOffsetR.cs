using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// <strong>Quarter Wafer Specimen Offset</strong> radial alignment.
    /// </summary>
    internal partial class QuarterWaferSpecimenOffsetR : ObjectModelObject, IQuarterWaferSpecimenOffsetR
    {
        /// <summary>
        /// Object model name.
        /// </summary>
        private const string SubSpecimenOffsetR = "Instrument.Alignments.Exchange.SubSpecimenOffsetR";

        #region IQuarterWaferSpecimenOffsetR Members

        /// <summary>
        /// Gets the value of <strong>Quarter Wafer Specimen Offset</strong> radial alignment.
        /// </summary>
        /// <value>
        /// Value of <strong>Quarter Wafer Specimen Offset</strong> radial alignment.
        /// </value>
        /// <exception cref="InvalidCastException">Specification of object property of type double.</exception>
        public Angle ActualValue
        {
            get
            {
                // The raw float is taken as radians.
                return new Angle(this.GetOMObject<IParameterFloat>().Value, AngleUnit.Radian);
            }
        }

        /// <summary>
        /// Occurs when the actual value has been changed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<Angle>> ActualValueChanged;

        /// <summary>
        /// The angle sent with the event is also in radians, matching ActualValue.
        /// </summary>
        private void events_OnValueChanged(double value)
        {
            ActualValueChanged?.Invoke(this, new Rendario.EventArgs<Angle>(new Angle(value, AngleUnit.Radian)));
        }

        #endregion
    }
}
