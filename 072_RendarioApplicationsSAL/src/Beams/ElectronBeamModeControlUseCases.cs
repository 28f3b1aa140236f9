/*
 * Adapts the instrument's string-valued "UseCase" control item to IBeamModeControl by translating
 * each use-case name into a BeamMode through useCaseMap. The constructor builds "<beam>.UseCase"
 * and wraps it. Only when the item is available does it read the available states and hook the
 * controllable, state and allowed-state events, which are re-raised with this instance as sender.
 * Names reach the map through Convert(string), which first lets AddCorrectMappingIfNeeded add
 * VolumeScope entries on demand, so the map can grow after construction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamModeControlUseCases : IBeamModeControl
    {
        private readonly ObjectModelControlItemStringState useCaseControlItem;
        /// <summary>
        /// Forward turns an instrument use-case name into a BeamMode, and Reverse turns a BeamMode
        /// back into the name written to the control item. The catch in the constructor expects an
        /// unknown name to surface from this map as KeyNotFoundException.
        /// </summary>
        private readonly Map<string, BeamMode> useCaseMap = new Map<string, BeamMode>
        {
            { "Standard", BeamMode.LDSemImaging },
            { "Analytical", BeamMode.STEM },
            { "Expert", BeamMode.LDHighResolution },
            { "OptiPlan", BeamMode.LDLowKV },
            { "OptiTilt", BeamMode.LDHiResTilt },
            { "General", BeamMode.LDGeneral },
            { "Immersion", BeamMode.LDImmersion},
            { "BSEFiltering", BeamMode.LDBSEDetection},
            { "IMLStandard", BeamMode.LDIMLStandard},
            { "xGeneral", BeamMode.xGeneral},
            { "xProbing", BeamMode.xProbing},
            { "LargeFoV", BeamMode.LargeFoV},
            { "SingleBeamlet", BeamMode.SingleBeamlet},
            { "MultiBeamTile", BeamMode.MultiBeamTile},
        };

        private const string UseCaseObjectName = "UseCase";

        public ElectronBeamModeControlUseCases(ISessionInformation sessionInfo, string beamObjectModelName)
        {
            string objectItemPath = string.Format("{0}.{1}", beamObjectModelName, UseCaseObjectName);

            this.useCaseControlItem = new ObjectModelControlItemStringState(sessionInfo, objectItemPath);
            // If the item is unavailable, AvailableModes stays null and no events are subscribed.
            if (this.useCaseControlItem.IsAvailable)
            {
                try
                {
                    this.AvailableModes = Convert(this.useCaseControlItem.AvailableStates);
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                    // Logs and then rethrows, so a use case absent from useCaseMap makes
                    // construction itself fail instead of leaving a partial list.
                    SalLogger.LogError("Error while scanning for available use cases. Maybe there is a new use case which has not been added to SAL yet?");
                    throw;
                }

                this.useCaseControlItem.ControllableChanged += useCaseControlItem_ControllableChanged;
                this.useCaseControlItem.StateChanged += useCaseControlItem_StateChanged;
                this.useCaseControlItem.AllowedStatesChanged += useCaseControlItem_AllowedStatesChanged;
            }
        }
        
        /// <summary>
        /// Adds a mapping only the first time a VolumeScope name is met, for either of the two
        /// spellings, and both spellings map to LDVolumeScope. Any other unknown name is left
        /// alone, so the Forward lookup that follows still fails for it.
        /// </summary>
        private void AddCorrectMappingIfNeeded(string usecaseName)
        {
            if (!this.useCaseMap.Contains(usecaseName))
            {
                switch (usecaseName)
                {
                    case "VolumeScope":
                        this.useCaseMap.Add("VolumeScope", BeamMode.LDVolumeScope);
                        break;
                    case "Volumescope":
                        this.useCaseMap.Add("Volumescope", BeamMode.LDVolumeScope);
                        break;
                }
            }
        }

        private void useCaseControlItem_AllowedStatesChanged(object sender, Rendario.EventArgs<System.Collections.Generic.IList<string>> e)
        {
            var handler = this.AllowedModesChanged;
            if (handler != null)
            {
                // The new allowed names pass through the same conversion, so an unknown name fails
                // inside the notification.
                handler(this, new AllowedModesChangedEventArgs { AllowedModes = Convert(e.Data) });
            }
        }

        private void useCaseControlItem_StateChanged(object sender, Rendario.EventArgs<string> e)
        {
            var handler = this.CurrentModeChanged;
            if (handler != null)
            {
                handler(this, new CurrentModeChangedEventArgs { CurrentMode = Convert(e.Data) });
            }
        }

        private void useCaseControlItem_ControllableChanged(object sender, Rendario.EventArgs<bool> e)
        {
            var handler = this.ControllableChanged;
            if (handler != null)
            {
                // Passes the original arguments through; only the sender changes.
                handler(this, e);
            }
        }

        public string DescriptionString { get { return "Use Case"; } }

        public System.Collections.Generic.IList<BeamModeDescriptor> AvailableModes { get; private set; }
        
        /// <summary>
        /// Read fresh from the item on each access; an unknown name triggers the same lookup
        /// failure as in the constructor.
        /// </summary>
        public System.Collections.Generic.IList<BeamModeDescriptor> AllowedModes { get { return Convert(this.useCaseControlItem.AllowedStates); } }

        public BeamModeDescriptor CurrentMode
        {
            get { return Convert(this.useCaseControlItem.State); }
            // Reverse lookup of the BeamMode. LDVolumeScope resolves only after one of its
            // spellings has passed through Convert(string) and been added.
            set { this.useCaseControlItem.State = Convert(value); }
        }

        public event System.EventHandler<AllowedModesChangedEventArgs> AllowedModesChanged;

        public event System.EventHandler<CurrentModeChangedEventArgs> CurrentModeChanged;

        public virtual bool IsAvailable => this.useCaseControlItem.IsAvailable;
        
        public bool IsControllable => this.useCaseControlItem.IsControllable;
        
        public event System.EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        private System.Collections.Generic.IList<BeamModeDescriptor> Convert(System.Collections.Generic.IEnumerable<string> states)
        {
            var returnList = new System.Collections.Generic.List<BeamModeDescriptor>();
            foreach (var state in states)
            {
                returnList.Add(Convert(state));
            }
            return returnList.AsReadOnly();
        }

        /// <summary>
        /// Must run AddCorrectMappingIfNeeded before the Forward lookup. For example, "VolumeScope"
        /// is added the first time it is seen and then maps to LDVolumeScope, while "Standard" is
        /// already present and maps to LDSemImaging.
        /// </summary>
        private BeamModeDescriptor Convert(string state)
        {
            AddCorrectMappingIfNeeded(state);
            return BeamModeDescriptor.FromBeamMode(this.useCaseMap.Forward[state]);
        }

        private string Convert(BeamModeDescriptor descriptor)
        {
            return this.useCaseMap.Reverse[descriptor.BeamMode];
        }
    }
}
