// Event data of the microscope access layer that no part holds: the beam modes that are allowed now.
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    public class AllowedModesChangedEventArgs : System.EventArgs
    {
        public IList<BeamModeDescriptor> AllowedModes { get; set; }
    }
}
