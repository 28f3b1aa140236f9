using System.Net;

namespace Core.Shared.DMPProxies.Simulation
{
    /// <summary>
    /// What the simulated server answers: the status of each request kind and a delay before each
    /// entity reply. A test or simulator sets them to play a failing or slow server.
    /// </summary>
    public static class SimulationBehavior
    {
        public static HttpStatusCode GetProjectsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetExperimentsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetWorkflowsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetStepsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetDatasetsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetGridsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetSamplesRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetPropertiesRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetThumbnailsRequestResponse { get; set; } = HttpStatusCode.OK;

        public static HttpStatusCode GetRegisterFileRequestResponse { get; set; } = HttpStatusCode.OK;

        /// <summary>
        /// In milliseconds; zero or less means no delay.
        /// </summary>
        public static int ConnectionDelay { get; set; }
    }
}
