/*
 * One bound parameter: type and name strings, plus separate input and output assignment against an
 * activity.
 */
namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    public interface IActivityParameter
    {
        string ParameterType { get; }

        string ParameterName { get; }

        void AssignInput(IActivity activity);

        void AssignOutput(IActivity activity);
    }
}
