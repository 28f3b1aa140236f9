// Stand-in for SelectNextPhasePlatePresetPositionTask of the outside Rendario.Applications.Common.Tasks library: moves the
// phase plate in the objective aperture mechanism of the instrument that OmpFactory holds to its next preset position.
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Tasks
{
    public class SelectNextPhasePlatePresetPositionTask : ITask
    {
        public void Execute()
        {
            OmpFactory.Instrument.Column.ApertureMechanisms.First(mechanism => mechanism.Id == ApertureMechanismId.OBJ).SelectNextPhasePlatePresetPosition();
        }
    }
}
