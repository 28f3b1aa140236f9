using System;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="StagePositionControllerFactory"/>, as its callers use it.</summary>
    public interface IStagePositionControllerFactory
    {
        IStagePositionController CreateStagePositionController();
    }
}
