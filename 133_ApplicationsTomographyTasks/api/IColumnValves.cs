// Added: the column valves that the close-column-valves task closes at the end of an acquisition, written from its callers.
namespace Applications.Tomography.Tasks
{
    public interface IColumnValves
    {
        void Close();
    }
}
