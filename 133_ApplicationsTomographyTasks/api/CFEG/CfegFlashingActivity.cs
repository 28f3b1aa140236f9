// Added: the flashing activity of a batch position, written from CfegFlashingActivityBuilder: the tip of a cold field
// emission gun is flashed by the flashing task; other guns are not flashed.
using System;
using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CFEG
{
    [Description("CFEG flashing")]
    public class CfegFlashingActivity : ITask
    {
        private readonly IFegFlashingTask _fegFlashingTask;
        private readonly ISource _source;

        public CfegFlashingActivity(IFegFlashingTask fegFlashingTask, IFlashingData flashingData, ISource source)
        {
            _fegFlashingTask = fegFlashingTask ?? throw new ArgumentNullException(nameof(fegFlashingTask));
            _source = source ?? throw new ArgumentNullException(nameof(source));
        }

        public void Execute()
        {
            if (_source.Type == SourceType.ColdFieldEmissionGun)
            {
                _fegFlashingTask.Execute();
            }
        }
    }
}
