/*
 * Decides whether the beam emission should be turned off and delegates the actual switching to an
 * inner task made by the builder. The activity sets the task's flag and then executes it, so the
 * flag is always fresh for each run.
 */
using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    [Description("Switch Off Emission")]
    public class SwitchOffEmissionActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ISwitchOffEmissionTask _switchOffEmissionTask;
        private readonly IMicroscopeService _microscopeService;

        public SwitchOffEmissionActivity(ITomoActivityData activityData, ISwitchOffEmissionTask switchOffEmissionTask,
                                   IMicroscopeService microscopeService)
        {
            _activityData = activityData;
            _switchOffEmissionTask = switchOffEmissionTask;
            _microscopeService = microscopeService;
        }
        
        public void Execute()
        {
            // The flag is true only when the microscope reports a thermionic gun and the shared
            // setting asks for emission off. Otherwise the inner task still runs but returns
            // without acting.
            _switchOffEmissionTask.MustSwitchOffEmission = _microscopeService.IsThermionicGun()
                                                           && _activityData.SwitchOffEmission.SwitchOffEmission;
            _switchOffEmissionTask.Execute();
        }
    }

    public class SwitchOffEmissionActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new SwitchOffEmissionTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new SwitchOffEmissionActivity(TomoActivityData, task as ISwitchOffEmissionTask, TomoActivityServices.MicroscopeService);
        }
    }
}
