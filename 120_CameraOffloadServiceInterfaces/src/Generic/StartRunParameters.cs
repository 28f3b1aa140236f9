namespace CameraOffloadService.Interfaces.Generic
{
    /// <summary>
    /// Data model with the parameters required to start a run.
    /// </summary>
    public class StartRunParameters
    {
        /// <summary>
        /// Get the id given by the provider module to the run.
        /// </summary>
        public string ProviderId { get; set; }

        /// <summary>
        /// Get the id given by the provider module to the session.
        /// </summary>
        /// <remarks>The CameraOffloadService assumes sessions are critical resources</remarks>
        public string SessionId { get; set; }
    }
}
