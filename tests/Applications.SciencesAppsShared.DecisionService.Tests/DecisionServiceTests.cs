using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.DecisionService.Offline;
using Applications.SciencesAppsShared.DecisionService.StartupChecks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Microsoft.Practices.Unity;
using Rendario.Applications.Common.Omp.Interface;
using Xunit;

namespace Applications.SciencesAppsShared.DecisionService.Tests
{
    public class DecisionServiceTests
    {
        // The application's settings as the shell hands them in, with the decision service not enabled.
        private sealed class DecisionServiceNotEnabled : ConfigHelper, IConfigHelper
        {
            /// <summary>
            /// Explicit interface implementations: calls made through IConfigHelper return null,
            /// while calls made on the ConfigHelper type keep its own behaviour.
            /// </summary>
            string IConfigHelper.GetStringFromConfig(string sectionName, string key) => null;
            bool? IConfigHelper.GetBoolFromConfig(string sectionName, string key) => null;
        }

        [Fact]
        public void OfflineConnectionSourceAnswersDecisions()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IConfigHelper>(new DecisionServiceNotEnabled());
            // With every setting null, Initialize registers the offline source, as the next
            // assertions check.
            new DecisionServiceModule(container).Initialize();

            var source = container.Resolve<IDecisionServiceConnectionSource>();

            Assert.IsType<OfflineDecisionServiceConnectionSource>(source);
            Assert.True(source.IsServiceAvailable);
            // Result blocks until the task completes; offline, the stage delay is zero and the
            // include decision is false.
            Assert.Equal(0, source.GetStageDelayAsync(1, 2).Result.TotalSeconds);
            Assert.False(source.GetIncludeDecisionAsync(1, 2).Result);
            var configuration = source.GetDecisionServiceConfigurationAsync().Result;
            Assert.Contains(configuration.SmartPluginConfigurations, x => x.PluginName == Constants.SmartPluginNames.SmartFocusPrediction);
        }

        [Fact]
        public void StartupCheckPassesWhileTheServiceAnswersAndToleratesItsAbsence()
        {
            var helper = new DecisionServiceStartupCheckHelper(new ConfigHelper());
            var check = new DecisionServiceStartupCheck(helper);
            var connection = new DecisionServiceConnection(new DecisionServiceProxyFactory(new DecisionServiceConfigProvider(new ConfigHelper())));
            // The real service is chosen with the default settings, so the check below has to
            // reach the listener to pass.
            Assert.True(helper.ShouldRealServiceBeUsed);

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:5721/");
                listener.Start();
                // There is a single GetContext call, so the thread answers one request, with "1.0"
                // for /version and an empty body otherwise, and then ends.
                var serving = new Thread(() =>
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/version" ? "1.0" : "");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                serving.Start();

                Assert.Equal(ResultDescription.VerificationResult.Verified, check.Perform().Result);
                Assert.True(connection.IsServiceAvailable);
                // Join waits for the serving thread to finish before the listener is disposed.
                serving.Join();
            }

            // The using block has disposed the listener, so nothing answers now: the check reports
            // a tolerated failure with this description and flags a retry.
            var result = check.Perform();
            Assert.Equal(ResultDescription.VerificationResult.FailureTolerated, result.Result);
            Assert.Equal("Decision Service cannot be reached", result.Description);
            Assert.True(check.RetryNeeded);
            Assert.False(connection.IsServiceAvailable);
        }
    }
}
