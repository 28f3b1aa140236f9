/*
 * Drives the log service's one-time initialization through a subclass that can swap the settings
 * source and make keyed initialization throw. The tests then check the static LogConfigurator
 * state it leaves behind. That state is static and outlives each service, so every test calls
 * Reset before it starts. The second test also resets at the end.
 */
using System;
using Rendario.AutoStar;
using Xunit;

namespace Rendario.Applications.Common.Services.Tests
{
    public class AutoStarLogServiceTests
    {
        /// <summary>
        /// Exposes the protected reset and overrides both initialization steps, so a test can
        /// inject a settings value or a failure.
        /// </summary>
        private class Service : AutoStarLogService
        {
            public ISettingsRetriever Retriever { get; set; }

            public bool FailWithKey { get; set; }

            public void Reset() => ResetInitialized();

            /// <summary>
            /// A null Retriever keeps the base settings source, which the first test uses to read
            /// the real key from its configuration.
            /// </summary>
            protected override ISettingsRetriever GetSettingsRetriever() => Retriever ?? base.GetSettingsRetriever();

            protected override void InitializeAutoStarWithKey(string key)
            {
                if (FailWithKey)
                {
                    throw new InvalidOperationException("registry not reachable");
                }

                base.InitializeAutoStarWithKey(key);
            }
        }

        private class Retriever : ISettingsRetriever
        {
            public Func<string> Value { get; set; }

            public void RefreshSection()
            {
            }

            /// <summary>
            /// Ignores both the key and the default and returns whatever Value yields. A throwing
            /// Value makes every lookup throw, and the cast only succeeds when T is string.
            /// </summary>
            public T RetrieveSetting<T>(string key, T defaultValue) => (T)(object)Value();
        }

        [Fact]
        public void Initialize_ConfiguresTheAutoStarLogFromTheKeyInTheConfigurationFileOnce()
        {
            var service = new Service();
            service.Reset();

            service.Initialize();
            Assert.Equal(@"HKEY_CURRENT_USER\Software\AutoStar\Log", LogConfigurator.RegistryKey);

            // After switching to the default configuration, a new instance's Initialize leaves
            // RegistryKey null. The done-once state is therefore not kept per instance.
            LogConfigurator.UseDefaultConfiguration();
            new Service().Initialize();
            Assert.Null(LogConfigurator.RegistryKey);

            service.Reset();
            Assert.False(LogConfigurator.IsConfigured);
        }

        [Fact]
        public void Initialize_FallsBackToTheDefaultOnAMalformedKeyAndRetriesAfterAFailure()
        {
            // A FormatException from the setting makes Initialize fall back to the default
            // configuration: the log is configured but has no registry key.
            var service = new Service { Retriever = new Retriever { Value = () => throw new FormatException("bad value") } };
            service.Reset();

            service.Initialize();
            Assert.True(LogConfigurator.IsConfigured);
            Assert.Null(LogConfigurator.RegistryKey);

            service.Reset();
            service.Retriever = new Retriever { Value = () => @"HKEY_LOCAL_MACHINE\Software\AutoStar\Log" };
            service.FailWithKey = true;
            // A failing keyed initialization propagates its exception and leaves the log
            // unconfigured. The next Initialize then tries again instead of counting the failed
            // attempt as done.
            Assert.Throws<InvalidOperationException>(() => service.Initialize());
            Assert.False(LogConfigurator.IsConfigured);

            service.FailWithKey = false;
            service.Initialize();
            Assert.Equal(@"HKEY_LOCAL_MACHINE\Software\AutoStar\Log", LogConfigurator.RegistryKey);
            service.Reset();
        }
    }
}
