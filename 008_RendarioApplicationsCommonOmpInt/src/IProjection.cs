using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The projection system of the column.
    /// </summary>
    public interface IProjection
    {
        ProjectionMode Mode { get; set; }

        OpticalMode OpticalMode { get; }

        OpticalSubMode OpticalSubMode { get; }

        MagnificationSeries MagnificationSeries { get; }

        uint MagnificationIndex { get; set; }

        int CameraLengthIndex { get; set; }

        IList<double> CameraLengths { get; }
    }
}
