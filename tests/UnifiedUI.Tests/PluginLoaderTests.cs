/*
 * Checks PluginLoader on the test's own output folder: among the ISamplePlugin types there, only
 * the concrete SamplePlugin is made, once, and the abstract class is skipped. A folder that does
 * not exist gives no plugins instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using PluginManager;
using Xunit;

namespace UnifiedUI.Tests
{
    public interface ISamplePlugin
    {
    }

    public class SamplePlugin : ISamplePlugin
    {
    }

    public abstract class AbstractSamplePlugin : ISamplePlugin
    {
    }

    public class PluginLoaderTests
    {
        [Fact]
        public void LoaderMakesEachConcretePluginOfTheFolderAndSkipsAMissingFolder()
        {
            var loader = new PluginLoader();
            string folder = Path.GetDirectoryName(typeof(SamplePlugin).Assembly.Location);

            var plugins = loader.LoadAllOfType<ISamplePlugin>(folder).ToList();

            // Compared by full name, not by Type identity.
            Assert.Single(plugins, plugin => plugin.GetType().FullName == typeof(SamplePlugin).FullName);
            Assert.Empty(loader.LoadAllOfType<ISamplePlugin>(Path.Combine(folder, Guid.NewGuid().ToString())));
        }
    }
}
