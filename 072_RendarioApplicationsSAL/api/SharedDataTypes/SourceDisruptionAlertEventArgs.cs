// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.SharedDataTypes
{
    /// <summary>Raised when the ion source reports a disruption.</summary>
    public class SourceDisruptionAlertEventArgs : System.EventArgs
    {
        public SourceDisruptionAlertEventArgs(FibSourceDisruptionType disruptionType)
        {
            this.DisruptionType = disruptionType;
        }

        public FibSourceDisruptionType DisruptionType { get; private set; }
    }
}
