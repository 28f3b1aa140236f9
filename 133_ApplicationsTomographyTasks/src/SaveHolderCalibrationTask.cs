/*
 * Writes a holder calibration to disk through the serializer, which saves it in all of its formats
 * under one directory and base file name. HolderCalibration, FileName and FileDirectory must all
 * be set before Execute.
 */
namespace Applications.Tomography.Tasks
{
    using Applications.Tomography.Datamodel.HolderCalibration;
    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Tasks;
    using System.IO;
    
    /// <summary>
    /// This task saves holder calibration
    /// </summary>
    public class SaveHolderCalibrationTask : ISaveHolderCalibrationTask
    {
        private readonly HolderCalibrationSerializer _holderCalibrationSerializer;

        private static ILogMessage Log { get; } = new LogMessage("Tomography.Tasks", typeof(SaveHolderCalibrationTask));

        public SaveHolderCalibrationTask(HolderCalibrationSerializer serializer)
        {
            _holderCalibrationSerializer = serializer;
        }

        public IHolderCalibration HolderCalibration { get; set; }
        
        public string FileName { get; set; }

        public string FileDirectory { get; set; }

        public void Execute()
        {
            // The log shows the combined base path with a wildcard extension. Path.Combine throws
            // if FileDirectory or FileName is null, before anything is written.
            Log.Developer2.Information($"Saving holder calibration to file {Path.Combine(this.FileDirectory, this.FileName)}.*");
            _holderCalibrationSerializer.SaveInAllFormats(this.HolderCalibration, FileDirectory, FileName);
        }
    }
}
