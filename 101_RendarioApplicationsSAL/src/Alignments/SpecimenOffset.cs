/*
 * Exposes the specimen offset as a Position, reading and writing an object-model position
 * parameter, and offers an event for reporting changes to it.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Alignments
{
    public class SpecimenOffset : ObjectModelObject, ISpecimenOffset
    {
        public SpecimenOffset(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public Position ActualValue
        {
            get => GetOMObject<IParameterPosition2>().Value.ConvertFromXtPosition();
            // Read-modify-write: only the axes present on the value replace the current ones. A
            // Position with only X set leaves y and r as they were.
            set
            {
                var parameter = GetOMObject<IParameterPosition2>();
                var valueToSet = parameter.Value;
                if (value.HasX)
                    valueToSet.x = (double)value.X;
                if (value.HasY)
                    valueToSet.y = (double)value.Y;
                if (value.HasR)
                    valueToSet.r = (double)value.R;
                parameter.Value = valueToSet;
            }
        }
        public event EventHandler<Rendario.EventArgs<Position>> ActualValueChanged;

        /// <summary>
        /// Passes the given position to any subscribers; does nothing when there are none.
        /// </summary>
        protected void OnValueChanged(Position value)
        {
            ActualValueChanged?.Invoke(this, new Rendario.EventArgs<Position>(value));
        }
    }
}
