using System;

namespace CameraOffloadService.Interfaces
{
    /// <summary>
    /// A client message used to confirm the client is still interacting with the server for a given acquisition run.
    /// </summary>
    public sealed class KeepAliveMessage
    {
        /// <summary>
        /// Get or set the time the client sent this message.
        /// </summary>
        public DateTime SendTimestampInUtc { get; set; }

        /// <summary>
        /// Get or set the DMP Access Token used to validate some DMP server endpoints.
        /// </summary>
        public string DMPAccessToken { get; set; }

        /// <summary>
        /// The time the server received this message.
        /// </summary>
        public DateTime ReceivedTimestampInUtc { get; set; }
    }
}
