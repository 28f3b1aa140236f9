/*
 * Builds an installed-product description from a product YAML file that names three further YAML
 * files under its Product node, of which the configuration and execution files supply the data.
 * Parse walks the children of the configuration file's Product node. The keys ConfigurationName,
 * LoggerConfiguration and Tags feed product-level fields. Every other key is treated as a service
 * whose execution settings are looked up under the same key in the execution file. The results are
 * kept in fields and read through InstalledProductData and KubernetesParameters, so those
 * properties hold nothing until Parse has run. YNodeFromStream is a separate static helper that
 * turns a YAML stream into a YNode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ThermoScientific.YNode;
using YamlDotNet.RepresentationModel;
using Raldano.ServiceDiscovery.Model;
using System.Globalization;

namespace Raldano.ServiceDiscovery
{
    public class ProductConfigParser
    {
        /// <summary>
        /// Used for every file Parse reads; the constructor fills it with the injected parser or a
        /// default YamlConfigParser.
        /// </summary>
        private IYamlConfigParser yamlConfigParser;

        private InstalledProductData installedProductData;
        /// <summary>
        /// Stays null unless at least one service has a KubernetesParameters node. Parse does not
        /// clear it, so a second Parse on the same instance adds to the entries of the first.
        /// </summary>
        private Dictionary<string, KubernetesParameters> kubernetesParameters;

        public ProductConfigParser(IYamlConfigParser yamlParser = null)
        {
            if (yamlParser != null)
            {
                yamlConfigParser = yamlParser;
            }
            else
            {
                yamlConfigParser = new YamlConfigParser();
            }
        }

        public InstalledProductData InstalledProductData { get { return installedProductData; } }
        public Dictionary<string, KubernetesParameters> KubernetesParameters { get { return kubernetesParameters; } }

        /// <summary>
        /// deploymentId, productName and installationType pass unchanged into InstalledProductData.
        /// machineId fills two of its arguments, and logstashAddress becomes the logger address of
        /// every service. A HeartbeatPeriod or StartupTimeout that is not an integer makes
        /// int.Parse throw, and nothing is stored.
        /// </summary>
        public void Parse(string deploymentId, string productConfigPath, string machineId, string productName, string installationType, string logstashAddress)
        {
            // Parse product configuration YAML
            ThermoScientific.YNode.YNode productYaml = yamlConfigParser.ParseFile(productConfigPath);
            // Parse artifacts YAML
            ThermoScientific.YNode.YNode productArtifactsYaml = yamlConfigParser.ParseFile(productYaml["Product"]["Artifacts"].ValueAsText);
            // Parse configuration YAML
            ThermoScientific.YNode.YNode configurationYaml = yamlConfigParser.ParseFile(productYaml["Product"]["Configuration"].ValueAsText);
            // Parse execution YAML
            ThermoScientific.YNode.YNode executionYaml = yamlConfigParser.ParseFile(productYaml["Product"]["Execution"].ValueAsText);

            List<InstalledServiceData> installedServices = new List<InstalledServiceData>();

            // Serializes YAML nodes back to text, because the service configuration and the logger
            // configuration are kept as YAML strings.
            YamlDotNet.Serialization.ISerializer serializationBuilder = new YamlDotNet.Serialization.SerializerBuilder().Build();

            // Remains empty when the configuration has no LoggerConfiguration key; productTags
            // likewise stays an empty list without a Tags key.
            string loggerConfig = "";
            List<string> productTags = new List<string>();

            foreach (ThermoScientific.YNode.YNode serviceYaml in configurationYaml["Product"].ValueAsList)
            {
                string serviceName = serviceYaml.Key;

                switch (serviceName)
                {
                    // The configuration name is read directly from the Product node when the
                    // product data is built below, so it is skipped here.
                    case "ConfigurationName":
                        continue;
                    case "LoggerConfiguration":
                        // Wraps the node in a one-entry mapping so the serialized text keeps its
                        // top-level key, giving "LoggerConfiguration:" followed by the node's
                        // content rather than the bare content.
                        var loggerConfigYaml = new YamlMappingNode(new List<YamlNode>{"LoggerConfiguration", serviceYaml.ValueAsYamlNode}.ToArray());
                        loggerConfig = serializationBuilder.Serialize(loggerConfigYaml);
                        continue;
                    case "Tags":
                        // Each list item's text is appended in order; duplicates are kept.
                        foreach (var item in serviceYaml.ValueAsList)
                        {
                            productTags.Add(item.ValueAsText);
                        }
                        continue;
                }

                // Each service key in the configuration file must also appear under Product in the
                // execution file, which supplies ExecutionType, HeartbeatPeriod, StartupTimeout
                // and LoggerType.
                var serviceExecutionYaml = executionYaml["Product"][serviceName];
                // configFilePath receives the serialized YAML text of the service's configuration
                // node.
                string configFilePath = serializationBuilder.Serialize(serviceYaml.ValueAsYamlNode);

               

                // BinaryPath and ImageName start as null and are filled below only if present.
                // Tags and Interfaces start as empty lists so the optional nodes below can append
                // to them.
                InstalledServiceData installedServiceData = new InstalledServiceData(
                    serviceName, configFilePath, serviceExecutionYaml["ExecutionType"].ValueAsText, null, null,
                    int.Parse(serviceExecutionYaml["HeartbeatPeriod"].ValueAsText),
                    int.Parse(serviceExecutionYaml["StartupTimeout"].ValueAsText),
                    new LoggerData(serviceExecutionYaml["LoggerType"].ValueAsText, new Address(logstashAddress)),
                    new List<string>(), new List<string>()
                );

                // One scratch node is reused by every TryGetChildNode lookup below; each
                // successful lookup overwrites it.
                ThermoScientific.YNode.YNode serviceExecutionSubnodeYaml = default(ThermoScientific.YNode.YNode);

                // Path and ImageName are optional and come from the execution entry, while Tags
                // and Interfaces below come from the service's configuration node.
                if (serviceExecutionYaml.TryGetChildNode("Path", ref serviceExecutionSubnodeYaml))
                {
                    installedServiceData.BinaryPath = serviceExecutionSubnodeYaml.ValueAsText;
                }
                if (serviceExecutionYaml.TryGetChildNode("ImageName", ref serviceExecutionSubnodeYaml))
                {
                    installedServiceData.ImageName = serviceExecutionSubnodeYaml.ValueAsText;
                }
                if (serviceYaml.TryGetChildNode("Tags", ref serviceExecutionSubnodeYaml))
                {
                    foreach (var item in serviceExecutionSubnodeYaml.ValueAsList)
                    {
                        installedServiceData.Tags.Add(item.ValueAsText);
                    }
                }
                if (serviceYaml.TryGetChildNode("Interfaces", ref serviceExecutionSubnodeYaml))
                {
                    foreach (var item in serviceExecutionSubnodeYaml.ValueAsList)
                    {
                        installedServiceData.Interfaces.Add(item.ValueAsText);
                    }
                }
                // When this node is present, all four values under Resources (Requests and Limits,
                // each with Memory and Cpu) are read.
                if (serviceExecutionYaml.TryGetChildNode("KubernetesParameters", ref serviceExecutionSubnodeYaml))
                {
                    if (kubernetesParameters == null)
                    {
                        kubernetesParameters = new Dictionary<string, KubernetesParameters>();
                    }

                    // The requirements start with all four values null and are then set from the
                    // node as text, unchanged.
                    var k8sParameters = new KubernetesParameters(new KubernetesResourceRequirements(null, null, null, null));
                    k8sParameters.ResourceRequirements.RequestedMemory = serviceExecutionSubnodeYaml["Resources"]["Requests"]["Memory"].ValueAsText;
                    k8sParameters.ResourceRequirements.RequestedCpu = serviceExecutionSubnodeYaml["Resources"]["Requests"]["Cpu"].ValueAsText;
                    k8sParameters.ResourceRequirements.LimitMemory = serviceExecutionSubnodeYaml["Resources"]["Limits"]["Memory"].ValueAsText;
                    k8sParameters.ResourceRequirements.LimitCpu = serviceExecutionSubnodeYaml["Resources"]["Limits"]["Cpu"].ValueAsText;
                    // Assignment by indexer, so a later service with the same key replaces an
                    // earlier entry instead of throwing.
                    kubernetesParameters[serviceName] = k8sParameters;
                }

                installedServices.Add(installedServiceData);
            }

            // The install time is local time in the invariant general pattern, month/day/year
            // followed by 24-hour hours:minutes:seconds.
            installedProductData = new InstalledProductData(deploymentId, productName, machineId, installationType,
                configurationYaml["Product"]["ConfigurationName"].ValueAsText, machineId,
                DateTime.Now.ToString("G", DateTimeFormatInfo.InvariantInfo), installedServices, loggerConfig, productTags
            );
        }

        /// <summary>
        /// Loads the whole stream and converts only the root of the first YAML document. A stream
        /// with no document leaves the document list empty, so indexing its first entry throws.
        /// </summary>
        public static YNode YNodeFromStream(StreamReader stream)
        {
            var yamlStream = new YamlStream();
            yamlStream.Load(stream);
            return YNode.CreateFromYamlNode(yamlStream.Documents[0].RootNode, null);
        }
    }
}
