/*
 * Registers products with a service discovery backend and keeps a small marker file, named after
 * the product with a .yml extension, in a registration directory. The marker holds the product's
 * config_file path and deployment_id. RegisterProduct checks for an existing marker, applies the
 * rewrite policy, parses the product configuration through ProductConfigParser, deploys it, writes
 * the marker and then sends each service's Kubernetes parameters. The unregister methods work in
 * the other direction, from a product name or deployment id to the marker file and the backend
 * record. The internal constructor lets the filesystem, YAML parser and id generator be replaced;
 * the public one uses the default implementations.
 */
using Raldano.ServiceDiscovery.Abstractions;
using Raldano.ServiceDiscovery.Client;
using Raldano.ServiceDiscovery.Model;
using System;
using System.IO;
using ThermoScientific.YNode;

namespace Raldano.ServiceDiscovery
{
    public class ProductRegistrator
    {
        private IFilesystemProvider filesystem;
        private IServiceDiscoveryProvider serviceDiscovery;
        private IYamlConfigParser yamlConfigParser;
        private IDeploymentIdGenerator deploymentIdGenerator;

        /// <summary>
        /// Stores the provider as given. RegisterProduct and the unregister methods call it, so
        /// they need a non-null provider.
        /// </summary>
        public ProductRegistrator(IServiceDiscoveryProvider serviceDiscoveryProvider = null)
        {
            serviceDiscovery = serviceDiscoveryProvider;
            filesystem = new FileSystemProvider();
            yamlConfigParser = new YamlConfigParser();
            deploymentIdGenerator = new DeploymentIdGenerator();
        }

        /// <summary>
        /// Stores all four dependencies without checks.
        /// </summary>
        internal ProductRegistrator(IServiceDiscoveryProvider serviceDiscoveryProvider, IFilesystemProvider filesystemProvider, IYamlConfigParser configParser, IDeploymentIdGenerator deploymentIdGenerator)
        {
            serviceDiscovery = serviceDiscoveryProvider;
            filesystem = filesystemProvider;
            yamlConfigParser = configParser;
            this.deploymentIdGenerator = deploymentIdGenerator;
        }

        /// <summary>
        /// Registers product described in product configuration file, and creates product id file in product registration directory
        /// </summary>
        /// <param name="productConfigPath"></param>
        /// <param name="productDir"></param>
        /// <returns>deploymentId</returns>
        public string RegisterProduct(string productConfigPath, string productDir, string productName, ProductRewritePolicy reusePolicy = ProductRewritePolicy.Overwrite, 
            ProductInstallationType installationType = ProductInstallationType.Test, string logstashAddress = null)
        {
            // A new id is drawn first. It is replaced only under Reuse, when the existing marker
            // could be read.
            string deploymentId = deploymentIdGenerator.NewDeploymentId();
            string filePath = null;

            // Check registration product dir for exiting registration with given product configuration name
            if (!string.IsNullOrEmpty(productName) && !string.IsNullOrEmpty(productDir))
            {
                // Same path as GetProductFilePath; for productDir "reg" and productName "demo"
                // this is the absolute path of reg/demo.yml.
                filePath = Path.GetFullPath(Path.Combine(productDir, productName + ".yml"));
                if (filesystem.FileExists(filePath))
                {
                    // Fail throws before anything is read or removed.
                    if (reusePolicy == ProductRewritePolicy.Fail)
                    {
                        throw new ArgumentException("Error: Product name is already taken");
                    }

                    // Any error while reading the old marker or unregistering is only logged, and
                    // registration goes on with whatever deploymentId holds at that moment. If
                    // parsing fails, that is still the new id.
                    try
                    {
                        string currentDeploymentId = yamlConfigParser.ParseFile(filePath)["deployment_id"].ValueAsText;
                        if (reusePolicy == ProductRewritePolicy.Overwrite)
                        {
                            Console.WriteLine("Warning: Overwriting existing product file - will remove previous registration");
                        }
                        else if (reusePolicy == ProductRewritePolicy.Reuse)
                        {
                            deploymentId = currentDeploymentId;
                        }

                        // Every policy that reaches this point removes the earlier registration:
                        // the marker whose deployment_id matches and the backend record. Under
                        // Reuse the same id is then deployed again.
                        UnregisterProductByDeploymentId(currentDeploymentId, productDir);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(string.Format("Warning: '{0}'", e));
                    }
                }
            }

            // Shares this instance's YAML parser, so an injected parser also reads the product
            // configuration files.
            ProductConfigParser productParser = new ProductConfigParser(yamlConfigParser);
            // An installation type without a mapping throws here, before anything is deployed.
            productParser.Parse(deploymentId, productConfigPath, serviceDiscovery.GetMachineId(), productName, InstallationTypeToServiceDiscoveryValue(installationType), logstashAddress);
           
            // Deployment comes before the marker is written, so a failed deploy leaves no new
            // marker.
            serviceDiscovery.DeployProduct(deploymentId, productParser.InstalledProductData);
            
            if (filePath != null) // create product config file
            {
                // Two lines, config_file with the absolute configuration path and deployment_id;
                // GetDeploymentId later reads back the deployment_id key.
                var productContentFileLines = new string[]{ "config_file: " + Path.GetFullPath(productConfigPath), "deployment_id: "+ deploymentId };
                filesystem.WriteAllLines(filePath, productContentFileLines);
            }

            // Null when no service declared Kubernetes parameters. They are sent after
            // DeployProduct, one call per service under the same deployment id.
            if (productParser.KubernetesParameters != null)
            {
                foreach (var serviceK8sParameters in productParser.KubernetesParameters)
                {
                    serviceDiscovery.SetServiceKubernetesParameters(deploymentId, serviceK8sParameters.Key, serviceK8sParameters.Value);
                }
            }

            Console.WriteLine("Product '" + productName + "' has been successfully registered as " + deploymentId);
            
            return deploymentId;
        }

        /// <summary>
        /// Maps each enum value to the lower-case string the parser stores as the installation
        /// type; any other value throws ArgumentException.
        /// </summary>
        private string InstallationTypeToServiceDiscoveryValue(ProductInstallationType type)
        {
            switch (type)
            {
                case ProductInstallationType.Test:
                    return "test";
                case ProductInstallationType.Developer:
                    return "developer";
                case ProductInstallationType.Production:
                    return "production";
                default:
                    throw new ArgumentException("Unknown installation type " + type.ToString());
            }
        }

        /// <summary>
        /// Builds the marker path exactly as RegisterProduct does, so lookups by name find the file
        /// it wrote.
        /// </summary>
        public static string GetProductFilePath(string productDir, string productName)
        {
            return Path.GetFullPath(Path.Combine(productDir, productName + ".yml"));
        }
                
        public string GetDeploymentId(string productDir, string productName)
        {
            var configFilePath = GetProductFilePath(productDir, productName);
            return GetDeploymentId(configFilePath);          
        }

        /// <summary>
        /// Reads any YAML file and returns its deployment_id value as text.
        /// </summary>
        public string GetDeploymentId(string productFilePath)
        {
            return yamlConfigParser.ParseFile(productFilePath)["deployment_id"].ValueAsText;
        }

        /// <summary>
        /// The marker file is removed before the backend record. Only ProductNotFoundException from
        /// the removal is turned into a warning; other exceptions propagate.
        /// </summary>
        public void UnregisterProductByDeploymentId(string deploymentId, string productDir = null)
        {
            try
            {
                if (!string.IsNullOrEmpty(productDir))
                {
                    FindAndRemoveProductFile(productDir, deploymentId);
                }

                serviceDiscovery.RemoveDeployedProduct(deploymentId);
            }
            catch (ProductNotFoundException)
            {
                Console.WriteLine("Warning: Registration of product " + deploymentId + " not found in service discovery.");
            }
        }

        /// <summary>
        /// The id is read before the marker is deleted, so a marker that cannot be read is left in
        /// place. Once read, the marker is deleted even if the backend holds no record for that id.
        /// </summary>
        public void UnregisterProductByProductName(string productName, string productDir)
        {
            var configFilePath = GetProductFilePath(productDir, productName);
            var deploymentId = GetDeploymentId(configFilePath);
            filesystem.Delete(configFilePath);

            try
            {
                serviceDiscovery.RemoveDeployedProduct(deploymentId);
                Console.WriteLine("Product '" + productName + "' has been successfully unregistered");
            }
            catch (ProductNotFoundException)
            {
                Console.WriteLine("Warning: Registration of product " + deploymentId + " not found in service discovery.");
            }
        }

        /// <summary>
        /// Each file in the directory is treated as a marker named by its file name without
        /// extension, so demo.yml maps back to product demo. A failure on one file is logged and
        /// the loop continues, and the closing message is printed regardless.
        /// </summary>
        public void UnregisterAll(string productDir)
        {
            var configFiles = filesystem.ListDirectoryFiles(productDir);
            foreach (var file in configFiles)
            {
                var productName = Path.GetFileNameWithoutExtension(file);
                try
                {
                    UnregisterProductByProductName(productName, productDir);
                }
                catch (Exception e)
                {
                    Console.WriteLine(string.Format("Warning: Failed to unregister {0}. Reason: {1}", productName, e));
                }
            }

            Console.WriteLine("All products have been unregistered.");
        }
        
        /// <summary>
        /// Deletes only the first file whose deployment_id matches, then stops. Files that cannot
        /// be read or lack the key are skipped silently. Path.Combine returns the second path when
        /// it is already rooted, so this works whether the listing gives names or full paths.
        /// </summary>
        private void FindAndRemoveProductFile(string productDir, string deploymentId)
        {
            var configFiles = filesystem.ListDirectoryFiles(productDir);
            foreach (var file in configFiles)
            {
                try
                {
                    var filePath = Path.GetFullPath(Path.Combine(productDir, file));
                    if (GetDeploymentId(filePath) == deploymentId)
                    {
                        filesystem.Delete(filePath);
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
