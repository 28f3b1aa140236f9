using Applications.SciencesAppsShared.InfrastructureWpf.Models;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// An auto-function that shows its measurement as three images: the two it compares, and their cross-correlation
    /// in the middle.
    /// </summary>
    public interface IAutoFunctionTripleImageTask : IAutoFunctionTask
    {
        IImageDataModel LeftImage { get; }

        ICrossCorrelationImageDataModel MiddleImage { get; }

        IImageDataModel RightImage { get; }
    }
}
