/*
 * One I0 measurement: its value, the stage position and diameter it was taken at, and the time it
 * was taken, in UTC.
 */
using System;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class I0MeasurementDto
    {
        public double Value { get; set; }

        public StagePositionDto MeasurementPosition { get; set; }

        public double MeasurementDiameter { get; set; }

        public DateTime MeasurementTimeUtc { get; set; }
    }
}
