/*
 * Adapts the instrument's SEM optical mode control to the generic IBeamModeControl interface. The
 * constructor builds the path "<beam>.SemOpticalMode" and wraps it in an
 * OMObjectElectronBeamOpticalMode. Only if that object reports itself available does the
 * constructor cache the available modes and subscribe to the object's three change events. Every
 * value passes through opticalModeMap: reads turn ElectronBeamOpticalMode into a
 * BeamModeDescriptor and writes go the other way. Change events from the wrapped object are
 * re-raised with this instance as sender.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamModeControlOpticalMode : IBeamModeControl
    {
        private readonly OMObjectElectronBeamOpticalMode opticalModeControlObject;
        /// <summary>
        /// Bidirectional table. Forward turns an optical mode into a BeamMode for reads and events,
        /// and Reverse turns a descriptor's BeamMode back for writes. It has only these three
        /// pairs, so any other value has no entry for the lookup to find.
        /// </summary>
        private readonly Map<ElectronBeamOpticalMode, BeamMode> opticalModeMap = new Map<ElectronBeamOpticalMode, BeamMode>
        {
            { ElectronBeamOpticalMode.Imaging, BeamMode.LDSemImaging },
            { ElectronBeamOpticalMode.STEM, BeamMode.STEM },
            { ElectronBeamOpticalMode.SubEv, BeamMode.LDSubEv },
        };

        private const string OpticalModeObjectName = "SemOpticalMode";

        public ElectronBeamModeControlOpticalMode(ISessionInformation sessionInfo, string beamObjectModelName)
        {
            // For example, a beamObjectModelName of "Beam1" gives the path "Beam1.SemOpticalMode".
            string objectItemPath = string.Format("{0}.{1}", beamObjectModelName, OpticalModeObjectName);

            this.opticalModeControlObject = new OMObjectElectronBeamOpticalMode(sessionInfo, objectItemPath);
            // When the object is unavailable, AvailableModes stays null and no events are hooked,
            // so this instance never raises its change events.
            if (this.opticalModeControlObject.IsAvailable)
            {
                this.AvailableModes = Convert(this.opticalModeControlObject.GetAvailableModes());
                this.opticalModeControlObject.ControllableChanged += opticalModeControlObject_ControllableChanged;
                this.opticalModeControlObject.OpticalModeChanged += opticalModeControlObject_OpticalModeChanged;
                this.opticalModeControlObject.AllowedModesChanged += opticalModeControlObject_AllowedStatesChanged;
            }
        }

        private void opticalModeControlObject_AllowedStatesChanged(object sender, Rendario.EventArgs<System.Collections.Generic.IList<ElectronBeamOpticalMode>> e)
        {
            // Copying the delegate to a local before the null check keeps a concurrent unsubscribe
            // from nulling it between the check and the call.
            var handler = this.AllowedModesChanged;
            if (handler != null)
            {
                // Each event converts the incoming list afresh into a new read-only descriptor
                // list.
                handler(this, new AllowedModesChangedEventArgs { AllowedModes = Convert(e.Data) });
            }
        }

        private void opticalModeControlObject_OpticalModeChanged(object sender, Rendario.EventArgs<ElectronBeamOpticalMode> e)
        {
            var handler = this.CurrentModeChanged;
            if (handler != null)
            {
                handler(this, new CurrentModeChangedEventArgs { CurrentMode = Convert(e.Data) });
            }
        }

        private void opticalModeControlObject_ControllableChanged(object sender, Rendario.EventArgs<bool> e)
        {
            var handler = this.ControllableChanged;
            if (handler != null)
            {
                // Forwards the original event arguments unchanged; only the sender is replaced by
                // this adapter.
                handler(this, e);
            }
        }

		public string DescriptionString { get { return "Optical Mode"; } }

        public System.Collections.Generic.IList<BeamModeDescriptor> AvailableModes { get; private set; }

        /// <summary>
        /// Queries the instrument on every read instead of caching, unlike AvailableModes, which is
        /// fixed at construction.
        /// </summary>
        public System.Collections.Generic.IList<BeamModeDescriptor> AllowedModes { get { return Convert(opticalModeControlObject.GetAllowedModes()); } }

        public BeamModeDescriptor CurrentMode
        {
            get { return Convert(opticalModeControlObject.GetOpticalMode()); }
            // The descriptor's BeamMode goes through Reverse, where only LDSemImaging, STEM and
            // LDSubEv have an entry.
            set { opticalModeControlObject.SetOpticalMode(Convert(value)); }
        }

        public event System.EventHandler<AllowedModesChangedEventArgs> AllowedModesChanged;

        public event System.EventHandler<CurrentModeChangedEventArgs> CurrentModeChanged;

        public virtual bool IsAvailable => this.opticalModeControlObject.IsAvailable;
        
        public bool IsControllable => this.opticalModeControlObject.IsControllable;
        
        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        private System.Collections.Generic.IList<BeamModeDescriptor> Convert(System.Collections.Generic.IEnumerable<ElectronBeamOpticalMode> states)
        {
            var returnList = new System.Collections.Generic.List<BeamModeDescriptor>();
            foreach (var state in states)
            {
                returnList.Add(Convert(state));
            }
            // Returns a read-only wrapper so callers cannot change the list.
            return returnList.AsReadOnly();
        }

        private BeamModeDescriptor Convert(ElectronBeamOpticalMode state)
        {
            return BeamModeDescriptor.FromBeamMode(this.opticalModeMap.Forward[state]);
        }

        private ElectronBeamOpticalMode Convert(BeamModeDescriptor descriptor)
        {
            return this.opticalModeMap.Reverse[descriptor.BeamMode];
        }
    }
}
