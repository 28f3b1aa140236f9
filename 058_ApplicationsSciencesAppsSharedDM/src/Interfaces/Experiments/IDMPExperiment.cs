/*
 * An experiment carries only the common fields of IDMPEntity.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments
{
    public interface IDMPExperiment : IDMPEntity
    {
    }
}
