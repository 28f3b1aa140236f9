/*
 * Records the image shift currently reported by the low-dose server against the current tilt angle
 * in the shared tracking data. It then publishes the shift as the total image shift through the
 * health-monitoring events and logs the map. The entry is stored before the event is raised, so
 * listeners see a map that already holds it. The builder wraps no inner task.
 */
using System.ComponentModel;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.HealthMonitoring.Events;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.Drawing;

namespace Applications.Tomography.Tasks
{
    [Description("Store Image Shift")]
    public class StoreImageShiftActivity : ITask
    {
        private static readonly ILogMessage _log =
            new LogMessage("Tomography.Tasks", typeof (StoreImageShiftActivity));

        private readonly ITomoActivityData _tomoActivityData;
        private readonly ILowDoseServer _lowDoseServer;
        private readonly IHealthMonitorTomographyEvents _healthMonitorTomographyEvents;

        public StoreImageShiftActivity(ITomoActivityData tomoActivityData, ILowDoseServer lowDoseServer,
                                       IHealthMonitorTomographyEvents healthMonitorTomographyEvents)
        {
            _tomoActivityData = tomoActivityData;
            _lowDoseServer = lowDoseServer;
            _healthMonitorTomographyEvents = healthMonitorTomographyEvents;
        }

        public void Execute()
        {
            var imageShift = _lowDoseServer.GetImageShift();
            
            // An existing entry for this angle only triggers a warning; the indexer assignment
            // below overwrites it with the newer shift.
            if (_tomoActivityData.TrackingData.AngleToImageShiftDictionary.ContainsKey(_tomoActivityData.TiltSchemeParameters.CurrentTiltAngle))
            {
                _log.Developer1.Warning("Execute", string.Format("Angle {0:F2}° already exists.",
                    _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle));
            }
            _tomoActivityData.TrackingData.AngleToImageShiftDictionary[_tomoActivityData.TiltSchemeParameters.CurrentTiltAngle] = imageShift;
            
            _log.Developer2.Information("Execute", string.Format("Stored image shift for angle {0:F2}°: ", _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle) +
                                      string.Format("{0:F4}, {1:F4}", imageShift.Width, imageShift.Height));
            // The event receives both components passed through DoubleExtensions.FromMicro, while
            // the dictionary and the log line above keep the raw values from the server.
            var totalImageShift = new SizeD(DoubleExtensions.FromMicro(imageShift.Width), 
                DoubleExtensions.FromMicro(imageShift.Height));
            _healthMonitorTomographyEvents.RaiseTotalImageShiftChanged(totalImageShift);
            PrintDictionary();
        }

        private void PrintDictionary()
        {
            // A null printout from the tracking data becomes an empty message, so the logger is
            // never handed null.
            _log.Developer2.Information("PrintDictionary",
                                        _tomoActivityData.TrackingData.PrintAngleToImageShiftDictionary() ?? "");
        }
    }

    public class StoreImageShiftActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // Returns null because this activity needs no inner task, and BuildActivity ignores
            // its argument.
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new StoreImageShiftActivity(TomoActivityData, TomoActivityServices.LowDoseServer,
                TomoActivityServices.HealthMonitorTomographyEvents);
        }
    }
}
