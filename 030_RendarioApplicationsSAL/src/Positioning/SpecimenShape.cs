/*
 * Reads the holder's specimen shape from the object model and maps the instrument's shape
 * enumeration onto WaferShape, both when ActualValue is read and when a change notification
 * reaches the handler. Full, Quarter and Half map one to one; any other state, or an object model
 * entry that is not a shape state control, yields Unknown. The handler only does the mapping when
 * ActualValueChanged has subscribers.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;

namespace Rendario.Applications.SAL.Positioning
{
    public partial class SpecimenShape : ObjectModelObject, Rendario.Applications.SAL.IActualValue<Rendario.Applications.SAL.WaferShape>
    { 
        private const string OmPath = @"Instrument.SpecimenExchange.ExchangeDevices.LoadlockExchangeDevice.Holder.SpecimenShape";

        #region Event handler

        /// <summary>
        /// Event handler for changed specimen shape.
        /// </summary>
        /// <param name="state">New specimen shape state.</param>
        private void EventsOnOnValueChanged(Rendario.XT.Instrument.gen.enSpecimenShapeType state)
        {
            // Copying the event to a local keeps the null check and the call on the same delegate
            // list even if subscribers change in between.
            EventHandler<EventArgs<WaferShape>> handler = this.ActualValueChanged;
            if (handler != null)
            {
                // Any state not matched below, including values beyond these three, is reported as
                // Unknown.
                WaferShape waferShape = WaferShape.Unknown;

                if (state == Rendario.XT.Instrument.gen.enSpecimenShapeType.enSpecimenShapeType_Full)
                {
                    waferShape = WaferShape.Full;
                }
                else if (state == Rendario.XT.Instrument.gen.enSpecimenShapeType.enSpecimenShapeType_Quarter)
                {
                    waferShape = WaferShape.Quarter;
                }
                else if (state == Rendario.XT.Instrument.gen.enSpecimenShapeType.enSpecimenShapeType_Half)
                {
                    waferShape = WaferShape.Half;
                }
                
                handler(this, new EventArgs<WaferShape>(waferShape));
            }
        }
        #endregion

        #region Actual value

        /// <summary>
        /// Gets the actual specimen shape.
        /// </summary>
        /// <value>
        /// The actual value of specimen shape.
        /// </value>
        public WaferShape ActualValue 
        {
            get
            {
                // A failed cast gives null rather than throwing, so an object of another type
                // reports Unknown instead of failing.
                var omVal = this.OMObject as Rendario.XT.Instrument.gen.ISpecimenShapeStateControl;
                if (omVal != null)
                {
                    if (omVal.Value == Rendario.XT.Instrument.gen.enSpecimenShapeType.enSpecimenShapeType_Full)
                    {
                        return WaferShape.Full;
                    }
                    else if (omVal.Value == Rendario.XT.Instrument.gen.enSpecimenShapeType.enSpecimenShapeType_Quarter)
                    { 
                        return WaferShape.Quarter;
                    }
                    else if (omVal.Value == Rendario.XT.Instrument.gen.enSpecimenShapeType.enSpecimenShapeType_Half)
                    {
                        return WaferShape.Half;
                    }
                }
                
                // Reached for a null cast and for any shape value other than the three handled.
                return WaferShape.Unknown;
            }
        }
        #endregion

        /// <summary>
        /// Event which is rised when value is changed
        /// </summary>
        public event EventHandler<EventArgs<WaferShape>> ActualValueChanged;
    }
}
