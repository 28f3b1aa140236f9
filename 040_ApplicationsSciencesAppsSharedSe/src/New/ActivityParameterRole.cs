/*
 * Tags a data parameter as built by SetInput or SetOutput.
 */
namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    public enum ActivityParameterRole
    {
        Input,
        Output
    }
}
