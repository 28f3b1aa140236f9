// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>Raised when the reduced scan area moves or changes size; the area is in percent of the full frame.</summary>
    public class ScanAreaPositionChangedEventArgs : System.EventArgs
    {
        public ScanAreaPositionChangedEventArgs(RectDouble scanArea)
        {
            this.ScanArea = scanArea;
        }

        public RectDouble ScanArea { get; private set; }
    }
}
