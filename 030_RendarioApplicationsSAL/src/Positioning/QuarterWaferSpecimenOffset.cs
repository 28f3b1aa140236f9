using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// <strong>Quarter Wafer Specimen Offset</strong>
    /// </summary>
    internal class QuarterWaferSpecimenOffset : ObjectModelObject, IQuarterWaferSpecimenOffset
    {
        private const string SpecimenOffset = "Instrument.Alignments.Exchange.SpecimenOffset";

        #region IQuarterWaferSpecimenOffset Members

        /// <summary>
        /// Gets the value of <strong>Quarter Wafer Specimen Offset</strong>.
        /// </summary>
        /// <value>
        /// Value of <strong>Quarter Wafer Specimen Offset</strong>.
        /// </value>
        /// <exception cref="InvalidCastException">Specification of object property of type <see cref="Position"/>.</exception>
        public Position ActualValue
        {
            get
            {
                // Read through the same conversion as the holder offset; PartialWafer adds the two
                // to get the corner point.
                return PositionTypeExtension.ConvertFromXtPosition(this.GetOMObject<IParameterPosition2>().Value);
            }
        }

        /// <summary>
        /// Occurs when the actual value has been changed.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<Position>> ActualValueChanged;

        /// <summary>
        /// Raises the value changed event.
        /// </summary>
        /// <param name="value">Value of property.</param>
        protected void OnValueChanged(Position value)
        {
            // The handler is copied to a local before invoking, as in the other offset classes.
            EventHandler<Rendario.EventArgs<Position>> actualValueChanged = this.ActualValueChanged;
            if (actualValueChanged != null)
            {
                actualValueChanged(this, new Rendario.EventArgs<Position>(value));
            }
        }

        /// <summary>
        /// Binds this instance to the SpecimenOffset object-model entry.
        /// </summary>
        public QuarterWaferSpecimenOffset(ISessionInformation sessionInfo)
            : base(sessionInfo, SpecimenOffset)
        {
        }

        #endregion
    }
}
