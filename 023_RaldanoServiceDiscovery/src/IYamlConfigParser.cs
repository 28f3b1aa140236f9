using ThermoScientific.YNode;

namespace Raldano.ServiceDiscovery
{
    /// <summary>
    /// Interface encapsulating YAML configuration file parsing
    /// </summary>
    public interface IYamlConfigParser
    {
        /// <summary>
        /// Parses a YAML configuration file represented as a YNode
        /// </summary>
        /// <param name="path">Path to YAML configuratioin file</param>
        /// <returns>YNode instance representing a YAML config file</returns>
        YNode ParseFile(string path);
    }
}
