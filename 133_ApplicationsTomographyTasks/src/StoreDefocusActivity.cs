/*
 * Records the defocus currently reported by the low-dose server against the current tilt angle in
 * the shared focus data, then logs the updated map. The builder wraps no inner task and hands the
 * activity the shared activity data and the low-dose server from the activity services.
 */
using System.ComponentModel;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    [Description("Store Defocus")]
    public class StoreDefocusActivity : ITask
    {
        private static readonly ILogMessage _log =
            new LogMessage("Tomography.Tasks", typeof (StoreDefocusActivity));

        private readonly ITomoActivityData _tomoActivityData;
        private readonly ILowDoseServer _lowDoseServer;

        public StoreDefocusActivity(ITomoActivityData tomoActivityData, ILowDoseServer lowDoseServer)
        {
            _tomoActivityData = tomoActivityData;
            _lowDoseServer = lowDoseServer;
        }

        public void Execute()
        {
            var defocus = _lowDoseServer.GetDefocus();
            
            // A repeat visit to the same tilt angle only logs a warning. The assignment below
            // still replaces the earlier value, so the map keeps one defocus per angle: the
            // latest.
            if (_tomoActivityData.FocusData.AngleToDefocusDictionary.ContainsKey(_tomoActivityData.TiltSchemeParameters.CurrentTiltAngle))
            {
                _log.Developer1.Warning("Execute", string.Format("Angle {0:F2}° already exists.",
                    _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle));
            }
            _tomoActivityData.FocusData.AngleToDefocusDictionary[_tomoActivityData.TiltSchemeParameters.CurrentTiltAngle] = defocus;
            
            _log.Developer2.Information("Execute", string.Format("Stored defocus value for angle {0:F2}°: {1}", _tomoActivityData.TiltSchemeParameters.CurrentTiltAngle, defocus));
            
            PrintDictionary();
        }

        private void PrintDictionary()
        {
            // Logs the whole focus data through its own string formatting, not just the entry just
            // stored.
            _log.Developer2.Information("PrintDictionary", string.Format("{0}", _tomoActivityData.FocusData));
        }
    }

    public class StoreDefocusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // No inner task is needed, and BuildActivity ignores its argument.
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new StoreDefocusActivity(TomoActivityData, TomoActivityServices.LowDoseServer);
        }
    }
}
