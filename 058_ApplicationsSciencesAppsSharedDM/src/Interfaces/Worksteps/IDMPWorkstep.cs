/*
 * A workstep entity adds a Type string and a DMPEntityStatus.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Worksteps
{
    public interface IDMPWorkstep : IDMPEntity
    {
        string Type { get; }
        DMPEntityStatus Status { get; }
    }
}
