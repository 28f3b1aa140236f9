/*
 * Clears the refinement image-shift correction held in the shared batch parameters by resetting it
 * to its type's default value.
 */
using System.ComponentModel;

using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Custom activity to cleanup refinement data.
    /// </summary>
    [Description("Clean-up refinement data")]
    public class CleanUpRefinementDataActivity : ITask
    {
        private readonly ITomoActivityData _tomoActivityData;

        public CleanUpRefinementDataActivity(ITomoActivityData tomoActivityData)
        {
            _tomoActivityData = tomoActivityData;
        }

        public void Execute()
        {
            _tomoActivityData.BatchParameters.RefineCorrectionImageShift = default;
        }
    }
}
