// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Beam
{
    /// <summary>Raised when the stage's sight position changes.</summary>
    public class SightPositionChangedEventArgs : System.EventArgs
    {
        public SightPosition CurrentSightPosition { get; set; }
    }
}
