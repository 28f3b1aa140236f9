// Stand-in for SelectApertureTask of the outside Rendario.Applications.Common.Tasks library: selects the aperture of the
// given name in the given aperture mechanism of the instrument (the one that OmpFactory holds when none is handed in).
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Tasks
{
    public class SelectApertureTask : ITask
    {
        private readonly IInstrument _instrument;

        public SelectApertureTask(IInstrument instrument)
        {
            _instrument = instrument;
        }

        public ApertureMechanismId ApertureMechanismId { get; set; }

        public string ApertureName { get; set; }

        public void Execute()
        {
            var mechanism = (_instrument ?? OmpFactory.Instrument).Column.ApertureMechanisms.First(m => m.Id == ApertureMechanismId);
            var aperture = mechanism.Apertures.FirstOrDefault(a => a.Name == ApertureName)
                           ?? throw new TaskFailedException($"No aperture named '{ApertureName}' in the {mechanism.Name} aperture mechanism.");
            mechanism.SelectAperture(aperture);
        }
    }
}
