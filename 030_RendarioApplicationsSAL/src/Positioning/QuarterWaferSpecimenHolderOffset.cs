using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// <strong>Quarter Wafer Specimen Holder Offset</strong>
    /// </summary>
    internal class QuarterWaferSpecimenHolderOffset : ObjectModelObject, IQuarterWaferSpecimenHolderOffset
    {
        /// <summary>
        /// Binds this instance to the SpecimenHolderOffset object-model entry.
        /// </summary>
        public QuarterWaferSpecimenHolderOffset(ISessionInformation sessionInfo)
            : base(sessionInfo, SpecimenHolderOffset)
        {
        }

        /// <summary>
        /// Object model name.
        /// </summary>
        private const string SpecimenHolderOffset = "Instrument.Alignments.Exchange.SpecimenHolderOffset";

        #region IQuarterWaferSpecimenHolderOffset Members

        /// <summary>
        /// Gets the value of <strong>Quarter Wafer Specimen Holder Offset</strong>.
        /// </summary>
        /// <value>
        /// Value of <strong>Quarter Wafer Specimen Holder Offset</strong>.
        /// </value>
        /// <exception cref="InvalidCastException">Specification of object property of type <see cref="Position"/>.</exception>
        public Position ActualValue
        {
            get
            {
                // Converted through PositionTypeExtension, so X and Y come out in base units;
                // PartialWafer then negates Y for the front-end frame.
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
            // The delegate is copied before the null check so a concurrent unsubscribe cannot
            // cause a null invocation.
            EventHandler<Rendario.EventArgs<Position>> actualValueChanged = this.ActualValueChanged;
            if (actualValueChanged != null)
            {
                actualValueChanged(this, new Rendario.EventArgs<Position>(value));
            }
        }

        #endregion
    }
}
