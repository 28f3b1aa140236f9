using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using System;

namespace Applications.Tomography.Tasks.TileSet
{
    /// <summary>
    /// Accesses to the automatic avoid vibration device on or off.
    /// </summary>
    public class AccessAutomaticAvoidVibrationsActivity : ITask
    {
        private readonly IMicroscopeService _microscopeService;
        /// <summary>
        /// Null means the setting has not been read or assigned yet; Execute uses this to choose
        /// between reading and writing.
        /// </summary>
        private bool? _automaticallyAvoidVibrations;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessAutomaticAvoidVibrationsActivity"/> class.
        /// </summary>
        /// <param name="microscopeService">The microscope service.</param>
        /// <exception cref="ArgumentNullException">microscopeService</exception>
        public AccessAutomaticAvoidVibrationsActivity(IMicroscopeService microscopeService)
        {
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatically avoid vibrations].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatically avoid vibrations]; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="ArgumentNullException">nameof(_automaticallyAvoidVibrations)</exception>
        public bool AutomaticallyAvoidVibrations
        {
            get
            {
                // Reading the property before it has been set or captured throws, so the first
                // Execute call or an explicit assignment must come first.
                return _automaticallyAvoidVibrations ?? throw new ArgumentNullException(nameof(_automaticallyAvoidVibrations));
            }
            set
            {
                _automaticallyAvoidVibrations = value;
            }
        }

        /// <inheritdoc/>
        public void Execute()
        {
            // When a value is present it is written to the microscope; otherwise the current
            // microscope state is captured. Running the activity twice can therefore save a state
            // and later restore it.
            if (_automaticallyAvoidVibrations != null)
            {
                _microscopeService.SetAutomaticAvoidVibration(_automaticallyAvoidVibrations.Value);
            }
            else
            {
                _automaticallyAvoidVibrations = _microscopeService.IsAutomaticAvoidVibrationEnabled();
            }
        }
    }
}
