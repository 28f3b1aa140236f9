/*
 * A workflow entity adds a Type string to the common fields.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Workflows
{
    public interface IDMPWorkflow : IDMPEntity
    {
        string Type { get; }
    }
}
