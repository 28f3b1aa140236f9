/*
 * Reads the specimen radius from the object model as a float and reports it as a whole-number
 * diameter, both when ActualValue is read and in change notifications.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    public partial class SpecimenSize : ObjectModelObject, IActualValue<int>
    {
        private const string WaferTypeOmName = @"Instrument.Alignments.Exchange.SpecimenRadius";

        /// <summary>
        /// Gets the actual value of  diameter  of type int.
        /// </summary>
        public int ActualValue
        {
            get
            {
                IParameterFloat omVal = this.GetOMObject<IParameterFloat>();
                return this.TranslateToWaferDiameter(omVal.Value);
            }
        }

        /// <summary>
        /// Occurs when the actual value has been changed.
        /// </summary>
        public event EventHandler<EventArgs<int>> ActualValueChanged;

        private void events_OnValueChanged(double value)
        {
            EventHandler<EventArgs<int>> actualValueChanged = this.ActualValueChanged;
            if (actualValueChanged != null)
            {
                // Subscribers get the same floored diameter as ActualValue, not the raw radius.
                actualValueChanged(this, new EventArgs<int>(this.TranslateToWaferDiameter(value)));
            }
        }

        private int TranslateToWaferDiameter(double radius)
        {
            // Scales the radius by 1000 and doubles it: a radius of 0.1 gives 200. Floor drops any
            // fraction, so 0.09995 gives 199 rather than 200.
            return (int)Math.Floor(radius*1000*2);
        }
    }
}
