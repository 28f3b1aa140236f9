// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>Raised when the stage has moved under another beam.</summary>
    public class SalSightBeamChangedEventArgs : System.EventArgs
    {
        public BeamType BeamType { get; set; }
    }
}
