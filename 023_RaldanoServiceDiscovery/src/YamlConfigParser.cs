using System.IO;
using ThermoScientific.YNode;

namespace Raldano.ServiceDiscovery
{
    /// <summary>Reads a product's YAML configuration file into a node tree.</summary>
    internal class YamlConfigParser : IYamlConfigParser
    {
        public YNode ParseFile(string path)
        {
            using (var reader = new StreamReader(path))
            {
                return ProductConfigParser.YNodeFromStream(reader);
            }
        }
    }
}
