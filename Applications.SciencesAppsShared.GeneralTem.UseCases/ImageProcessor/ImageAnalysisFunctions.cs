using Rendario.Applications.Common.Logging;

namespace Applications.SciencesAppsShared.ImageProcessor
{
    /// <summary>
    /// The image analysis log: what the image calculations tell of their steps.
    /// </summary>
    public static class ImageAnalysisFunctions
    {
        private static readonly LogMessage Log = new LogMessage("ImageProcessor", typeof(ImageAnalysisFunctions));

        public static void LogWrite(string message)
        {
            Log.Developer2.Information(message);
        }
    }
}
