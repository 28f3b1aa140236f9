using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// Runs an action that needs the given projection mode.
    /// </summary>
    public interface IProjectionModeSwitchRunner
    {
        void Run(ProjectionMode projectionModeToBeSet, Action actionToPerform);
    }
}
