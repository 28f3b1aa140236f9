using System;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;


namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="StagePositionConverterFactory"/>, as its callers use it.</summary>
    public interface IStagePositionConverterFactory
    {
        IStagePositionConverter Create(MicroscopeImage image);
    }
}
