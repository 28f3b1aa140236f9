namespace Raldano.ServiceDiscovery
{
    /// <summary>
    /// Provides a unique identifier for deployments
    /// </summary>
    internal interface IDeploymentIdGenerator
    {
        /// <summary>
        /// Generates unique deployment id's
        /// </summary>
        /// <returns>A new deploymenet identifier</returns>
        string NewDeploymentId();
    }
}
