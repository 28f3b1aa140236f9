// Added: the data of the acquisition that the sequencer's own steps read, written from UpdateExecutionStepActivityBuilder:
// the activities' data holds it.
namespace Applications.Tomography.Tasks.Data
{
    public interface ITomoSequencerData
    {
        ITiltSchemeParameters TiltSchemeParameters { get; }
    }
}
