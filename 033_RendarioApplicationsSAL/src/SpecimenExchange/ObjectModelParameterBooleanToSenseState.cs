using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    /// <summary>
    /// Provides an IActualValue view of a Boolean IParameter coming from the OM.
    /// </summary>
    /// <remarks>
    /// This is similar to SAL2's ObjectModelParameterBoolean, but uses SENSE state instead of Enabled/Disabled or Active/Inactive
    /// </remarks>
    public partial class ObjectModelParameterBooleanToSenseState : ObjectModelObject
    {
        public ObjectModelParameterBooleanToSenseState(ISessionInformation sessionInfo,
                                         string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wraps an existing object model object instead of resolving a path from a session.
        /// </summary>
        public ObjectModelParameterBooleanToSenseState(Object objectModelObject,
                                          string objectName)
            : base(objectModelObject, objectName)
        {
        }

        /// <summary>
        /// Converts from the object model boolean to SAL2 ExchangeSenseState
        /// </summary>
        /// <param name="value">Boolean value to convert.</param>
        /// <returns>Converted Actual Value.</returns>
        protected virtual SenseState Convert(bool value)
        {
            // true maps to Engaged and false to Disengaged; subclasses may override this to invert
            // it.
            return value ? SenseState.Engaged : SenseState.Disengaged;
        }

        /// <summary>
        /// <see cref="IActualValue{T}.ActualValue"/>
        /// </summary>
        public SenseState ActualValue
        {
            get
            {
                try
                {
                    // Throws InvalidCastException, which is not wrapped, if the node is not an
                    // IParameterBoolean; only COM failures become SALException.
                    return this.Convert(((IParameterBoolean) OMObject).Value);
                }
                catch (COMException e)
                {
                    throw new SALException(string.Format("Cannot get the value of: {0}.", this.GetType().Name), e);
                }
            }
        }

        
        private EventHandler<EventArgs<SenseState>> actualValueChanged;

        /// <summary>
        /// This is called whenever the object model parameter this object represents is updated with a new value.
        /// </summary>
        public event EventHandler<EventArgs<SenseState>> ActualValueChanged
        {
            add
            {
                // Subscribes to the object model only on the first handler, so there is a single
                // underlying subscription however many listeners attach.
                if (this.actualValueChanged == null)
                {
                    this.InternalSubscribe();
                }

                this.actualValueChanged += value;
            }
            remove
            {
                this.actualValueChanged -= value;

                // Unsubscribes once the last handler leaves; removing a handler that was never
                // added can also trigger this.
                if (this.actualValueChanged == null)
                {
                    this.InternalUnsubscribe();
                }
            }
        }

        protected void ObjectModelParameter_OnValueChanged(bool newValue)
        {
            // Copied to a local so a concurrent unsubscribe cannot null the delegate between the
            // check and the call.
            var temp = this.actualValueChanged;
            if (temp != null)
            {
                temp(this, new EventArgs<SenseState>(this.Convert(newValue)));
            }
        }
    }
}
