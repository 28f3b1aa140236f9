// Added: the events of a tilt series that the health monitor follows, written from the activities that raise them.
using Rendario.Drawing;

namespace Applications.Tomography.HealthMonitoring.Events
{
    public interface IHealthMonitorTomographyEvents
    {
        void RaiseDefocusChanged(double defocus);
        void RaiseStageTilted(double angleInDegrees);
        void RaiseTotalImageShiftChanged(SizeD totalImageShift);
        void RaiseTiltSeriesNumberOfPositionsChanged(int numberOfPositions);
    }
}
