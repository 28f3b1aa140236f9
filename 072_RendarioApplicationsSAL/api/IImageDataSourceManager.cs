// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.ViewServer.gen;
using IBeam = Rendario.Applications.SAL.Beams.IBeam;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageDataSourceManager.</summary>
    public interface IImageDataSourceManager
    {
        IImageDataSource GetActiveImageDataSource();
        IImageDataSource GetDefaultImageDataSource(Rendario.Common.Metadata.BeamType imagingSourceType);
        int GetDefaultImageDataSourceIndex(BeamType imagingSourceType);
        IImageDataSource GetImageDataSource(BeamType imagingSourceType, int quadIndex);
    }
}
