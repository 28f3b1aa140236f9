// Event data of the microscope access layer that no part holds: the beam mode that is current now.
namespace Rendario.Applications.SAL
{
    public class CurrentModeChangedEventArgs : System.EventArgs
    {
        public BeamModeDescriptor CurrentMode { get; set; }
    }
}
