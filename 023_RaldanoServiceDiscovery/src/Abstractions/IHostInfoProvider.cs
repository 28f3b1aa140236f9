namespace Raldano.ServiceDiscovery.Abstractions
{
    /// <summary>
    /// Interface defines a provider that wraps retrieving host information like the environment machine name, environment variables, etc
    /// </summary>
    public interface IHostInfoProvider
    {
        /// <summary>
        /// Retrieves environment machine name
        /// </summary>
        /// <returns>Machine name</returns>
        string GetMachineName();

        /// <summary>
        /// Retrieves a string value of an environment variable
        /// </summary>
        /// <param name="variableName">Environment variable name</param>
        /// <returns>String value of an environment variable</returns>
        string GetEnvironmentVariableValue(string variableName);

        /// <summary>
        /// Attempts to find the machine name corresponding to the input string
        /// </summary>
        /// <param name="hostName">Input name</param>
        string LookupDnsName(string hostName);
    }
}
