/*
 * Run just invokes the given action and ignores the requested projection mode.
 */
using System;
using Applications.SciencesAppsShared.InfrastructureWpf.Services;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class ProjectionModeSwitchRunner : IProjectionModeSwitchRunner
    {
        public void Run(ProjectionMode projectionModeToBeSet, Action actionToPerform)
        {
            actionToPerform.Invoke();
        }
    }
}
