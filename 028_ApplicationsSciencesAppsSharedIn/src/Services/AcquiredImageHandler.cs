/*
 * Returns the result of an injected image-acquisition task. Only when the current camera is a
 * BioQuantum detector does it wait for the task; for any other camera, Result is returned as it
 * is, including null.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services;

/// <inheritdoc />
public class AcquiredImageHandler : IAcquiredImageHandler
{
    private IAcquireImageTask AcquireImageTask { get; }

    /// <inheritdoc />
    public AcquiredImageHandler(IAcquireImageTask acquireImageTask)
    {
        AcquireImageTask = acquireImageTask;
    }

    /// <inheritdoc />
    public MicroscopeImage GetAcquiredImageResult()
    {
        var result = AcquireImageTask.Result;
        // Because of ??=, WaitForResult runs only when Result was null. A result that is already
        // present is returned without waiting.
        if (OmpFactory.Instrument.Acquisition.CurrentCamera is IBioQuantumCameraDetector)
        {
            // when we are on BioQuantum, give the Task some more time to finish.
            result ??= AcquireImageTask.WaitForResult();
        }

        return result;
    }
}
