/*
 * Types a DMPEntity as an experiment, adding no members beyond what the base provides.
 */
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Experiments;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Experiments
{
    public sealed class DMPExperiment : DMPEntity, IDMPExperiment
    {
    }
}
