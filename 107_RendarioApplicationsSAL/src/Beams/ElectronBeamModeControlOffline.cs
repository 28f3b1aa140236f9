/*
 * Holds an in-memory beam mode for offline use. The constructor takes the ElectronBeamModes list
 * from the offline configuration, or an empty list when that is null. When at least one mode
 * exists, it marks the control available and selects the first mode. AllowedModes is the same list
 * object as AvailableModes. Setting CurrentMode to a different value outside that list throws,
 * while a successful change raises CurrentModeChanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamModeControlOffline : IBeamModeControl, IIsAvailable, IControllable
    {
        BeamModeDescriptor currentMode;
        public ElectronBeamModeControlOffline()
        {
            if (OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamModes != null)
            {
                AvailableModes = OffLineSalConfigurationSingleton.GetConfiguration().ElectronBeamModes;
            }
            else
            {
                AvailableModes = new List<BeamModeDescriptor>();
            }
            // With an empty list, IsAvailable stays false and CurrentMode keeps its default value.
            if (AvailableModes != null && AvailableModes.Count > 0)
            {
                IsAvailable = true;
                // Goes through the setter, which passes the allowed-list check because the value
                // comes from that list; no handler can be subscribed yet during construction.
                CurrentMode = AvailableModes[0];
            }
        }

        public bool IsAvailable
        {
            get;
            private set;
        }

        public bool IsControllable => true;

        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        protected void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            // Copying the handler to a local before the null check keeps a subscriber detaching
            // between check and call from causing a null invocation.
            EventHandler<Rendario.EventArgs<bool>> viaCTemp = this.ControllableChanged;
            if (viaCTemp != null)
            {
                viaCTemp(this, e);
            }
        }

        public string DescriptionString => "Offline Beam Mode";
        

        public IList<BeamModeDescriptor> AvailableModes
        {
            get; private set;
        }

        public IList<BeamModeDescriptor> AllowedModes
        {
            get
            {
                return this.AvailableModes;
            }
        }

        public BeamModeDescriptor CurrentMode
        {
            get
            {
                return currentMode;
            }

            set
            {
                // Assigning a value equal to the current mode returns without the allowed-list
                // check or an event.
                if (this.currentMode != value)
                {
                    if (!AllowedModes.Contains(value))
                    {
                        // The exception message includes the rejected mode's UserString, and
                        // currentMode is left unchanged.
                        throw new NotSupportedException(string.Format("Mode {0} is not in the AllowedModes list.", value.UserString));
                    }
                    else
                    {
                        this.currentMode = value;
                    }
                    // Reached only after a successful change, so the event always carries the
                    // newly set mode.
                    EventHandler<CurrentModeChangedEventArgs> eventHandler = this.CurrentModeChanged;
                    if (eventHandler != null)
                    {
                        eventHandler(this, new CurrentModeChangedEventArgs() { CurrentMode = currentMode });
                    }
                }
            }
        }

        public event EventHandler<AllowedModesChangedEventArgs> AllowedModesChanged;

        protected void OnAllowedModesChanged(AllowedModesChangedEventArgs e)
        {
            EventHandler<AllowedModesChangedEventArgs> viaCTemp = this.AllowedModesChanged;
            if (viaCTemp != null)
            {
                viaCTemp(this, e);
            }
        }

        public event EventHandler<CurrentModeChangedEventArgs> CurrentModeChanged;

        protected void OnCurrentModeChanged(CurrentModeChangedEventArgs e)
        {
            EventHandler<CurrentModeChangedEventArgs> viaCTemp = this.CurrentModeChanged;
            if (viaCTemp != null)
            {
                viaCTemp(this, e);
            }
        }
    }
}
