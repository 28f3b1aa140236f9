/*
 * Checks the root service discovery path read from app settings: only a missing value falls back
 * to the localhost default, while an empty string and a set address pass through unchanged.
 */
using JalsaFen.VallaRex.Raldano.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Xunit;

namespace JalsaFen.VallaRex.Tests
{
    public class ConfigHelperExtensionsTests
    {
        [Theory]
        [InlineData(null, "http://localhost:8081/v1")]
        [InlineData("", "")]
        [InlineData("http://127.0.0.1:9000/v1", "http://127.0.0.1:9000/v1")]
        public void The_root_service_discovery_path_falls_back_to_this_machine_only_when_unset(string setting, string expected)
        {
            // The stub answers only the RaldanoRootServiceDiscoveryPath key and returns null from
            // every other getter, so the result comes from that key alone.
            Assert.Equal(expected, new Settings(setting).GetRaldanoRootServiceDiscoveryPath());
        }

        private sealed class Settings : IConfigHelper
        {
            private readonly string _path;
            public Settings(string path) => _path = path;
            public string GetStringFromAppSettings(string key) => key == "RaldanoRootServiceDiscoveryPath" ? _path : null;
            public bool? GetBoolFromAppSettings(string key) => null;
            public int? GetIntFromAppSettings(string key) => null;
            public void SetAppSettingsKeyValue(string key, string value) { }
            public string GetStringFromConfig(string sectionName, string key) => null;
            public bool? GetBoolFromConfig(string sectionName, string key) => null;
            public int? GetIntFromConfig(string sectionName, string key) => null;
            public double? GetDoubleFromConfig(string sectionName, string key) => null;
        }
    }
}
