/*
 * Types a DMPEntity as a project, adding no members of its own.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Projects;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Projects
{
    public sealed class DMPProject : DMPEntity, IDMPProject
    {
    }
}
