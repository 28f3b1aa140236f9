// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Windows;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Raised when drift-corrected milling has applied a new offset: the total drift since the start
    /// (image pixels) and the drift handed to the prediction (relative units).
    /// </summary>
    public class DcmOffsetAppliedEventArgs : System.EventArgs
    {
        public DcmOffsetAppliedEventArgs(Point totalDrift, Point calculatedDrift)
        {
            this.TotalDrift = totalDrift;
            this.CalculatedDrift = calculatedDrift;
        }

        public Point TotalDrift { get; private set; }

        public Point CalculatedDrift { get; private set; }
    }
}
