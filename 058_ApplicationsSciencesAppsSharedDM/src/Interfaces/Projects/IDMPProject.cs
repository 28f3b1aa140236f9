/*
 * A project carries only the common fields of IDMPEntity.
 */
namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects
{
    public interface IDMPProject : IDMPEntity
    {
    }
}
