using System;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The beam intensity through an empty hole (I0): its value, when and where it was measured,
    /// and the diameter of the area measured.
    /// </summary>
    public class I0Measurement
    {
        public double Value { get; set; }

        public DateTime MeasurementTime { get; set; }

        public StagePosition? MeasurementPosition { get; set; }

        public double MeasurementDiameter { get; set; }
    }
}
