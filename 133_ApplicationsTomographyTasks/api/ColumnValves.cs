// Added: the column valves of the instrument that OmpFactory holds, as the acquisition hands them to the close-column-valves
// task when they are to be closed at its end.
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.Tomography.Tasks
{
    public class ColumnValves : IColumnValves
    {
        public void Close() => OmpFactory.Instrument.Vacuum.CloseColumnValves();
    }
}
