/*
 * Passes a skip flag to the manual control's skip-position reset.
 */
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    public class ResetSkipPositionActivity : ITask
    {

        /// <summary>
        /// Defaults to false; set it before Execute to pass true.
        /// </summary>
        public bool SkipEnabled { get; set; }

        readonly ITomoActivityData _tomoActivityData;

        public ResetSkipPositionActivity(ITomoActivityData tomoActivityData)
        {
            _tomoActivityData = tomoActivityData;
        }

        public void Execute()
        {
            _tomoActivityData.ManualControl.ResetSkipPosition(SkipEnabled);
        }
    }
}
