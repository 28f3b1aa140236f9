using CameraOffloadService.Interfaces.Generic;

namespace CameraOffloadService.Interfaces.PreparationRun
{
    /// <summary>
    /// Data model with the parameters required to start a preparation run.
    /// </summary>
    public sealed class StartPreparationRunParameters : StartRunParameters
    {
        /// <summary>
        /// The DMP Refresh token.
        /// </summary>
        public string DMPRefreshToken { get; set; }

        /// <summary>
        /// Get the id of the preparation run.
        /// </summary>
        public string PreparationRunId { get; set; }
    }
}
