using CameraOffloadService.Configuration;
using Core.Shared.Utilities.Logging;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// The host's settings, read as JSON from CameraOffloadService.Host.json beside the program, or
    /// from the file that -Config= names. The service listens on 127.0.0.1 at <see cref="PortNumber"/>.
    /// </summary>
    public sealed class HostConfiguration
    {
        public uint PortNumber { get; set; } = 5000;

        /// <summary>
        /// The DMP import service's offload endpoint, which starts and stops jobs and registers files.
        /// </summary>
        public string DMPOffloadServiceUrl { get; set; }

        /// <summary>
        /// The DMP entity service, whose "/api/properties" endpoint takes the metadata.
        /// </summary>
        public string DMPEntityServiceUrl { get; set; }

        /// <summary>
        /// The DMP aggregator, whose folders DMP's clients list; configuration answers it as AggregatorURL.
        /// </summary>
        public string DMPAggregatorUrl { get; set; }

        /// <summary>
        /// The DMP activity service; configuration answers it as ActivitiesURL.
        /// </summary>
        public string DMPActivitiesUrl { get; set; }

        public bool LogMetadata { get; set; }

        public LoggingConfiguration Logging { get; set; } = new LoggingConfiguration();

        public CameraOffloadingConfiguration CameraOffloading { get; set; } = new CameraOffloadingConfiguration();

        public TimingConfiguration Timing { get; set; } = new TimingConfiguration();
    }
}
