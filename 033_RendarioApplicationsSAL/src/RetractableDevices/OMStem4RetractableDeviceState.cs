/*
 * Exposes the state of a stem4 retractable device from the object model, translating the platform
 * enum into the SAL Stem4RetractableDeviceState. The State getter reads the object model on every
 * access, and the StateChanged event is raised by a state-change handler. Both go through
 * ConvertState, so they map values the same way and fail the same way.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;

    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;

    internal class OMStem4RetractableDeviceState : ObjectModelObject
    {
        /// <summary>
        /// The pushed value is converted before raising, so subscribers only ever see SAL values;
        /// the null-conditional call skips raising when nobody is subscribed.
        /// </summary>
        private void Stem4State_OnStateChanged(XT.Instrument.gen.enRetractableStem4State State)
        {
            Stem4RetractableDeviceState state = ConvertState(State);
            this.StateChanged?.Invoke(this, new EventArgs<Stem4RetractableDeviceState>(state));
        }

        public Stem4RetractableDeviceState State
        {
            get
            {
                // The cast requires OMObject to implement IRetractableStem4State.
                XT.Instrument.gen.enRetractableStem4State state = ((XT.Instrument.gen.IRetractableStem4State)this.OMObject).State;

                return ConvertState(state);
            }
        }
        public event EventHandler<EventArgs<Stem4RetractableDeviceState>> StateChanged;

        /// <summary>
        /// Maps the seven known platform states one to one.
        /// </summary>
        private Stem4RetractableDeviceState ConvertState(XT.Instrument.gen.enRetractableStem4State state)
        {
            switch (state)
            {
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_Error:
                    return Stem4RetractableDeviceState.Error;
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_MovingDown:
                    return Stem4RetractableDeviceState.MovingDown;
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_MovingUp:
                    return Stem4RetractableDeviceState.MovingUp;
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_Retracted:
                    return Stem4RetractableDeviceState.Retracted;
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_Stopped:
                    return Stem4RetractableDeviceState.Stopped;
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_Inserted:
                    return Stem4RetractableDeviceState.Inserted;
                case XT.Instrument.gen.enRetractableStem4State.enRetractableStem4State_Unplugged:
                    return Stem4RetractableDeviceState.Unplugged;
                // Any other value is logged as an error and raises ArgumentException, which
                // reaches the caller of State or of the change handler.
                default:
                    {
                        string message = string.Format("Did not recognize stem4 retractable device state {0}.", state.ToString());
                        SalLogger.LogError(message);
                        throw new ArgumentException(message);
                    }
            }
        }
    }
}
