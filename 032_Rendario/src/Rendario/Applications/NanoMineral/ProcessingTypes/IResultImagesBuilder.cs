using System;
using System.Threading;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// Prepares the result images of a measurement and saves them when classification ends.
    /// </summary>
    public interface IResultImagesBuilder
    {
        bool NeedToGeneratePreProcessedFiles { get; }
        void CopyExistingFiles(string dataDirectory, string measurementId, Action<double> progressUpdate);
        void ClassificationFinished();
        void SaveAndClose(ManualResetEvent cancel);
    }
}
