/*
 * Starts Rendario.AccountManagerService.exe as child processes: once under mono-service until it
 * is killed, and several times under mono with -i, -u and -x. The static constructor runs once
 * before either test. It points MONO_REGISTRY_PATH at a temporary folder and writes the log file
 * name into a registry key there, so the service logs to a known file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Rendario.AccountManagerService.Tests
{
    /// <summary>
    /// Runs the service program as its own process under Mono, with a registry of its own.
    /// </summary>
    public class ServiceProgramTests
    {
        private static readonly string root = Path.Combine(Path.GetTempPath(), "accountmanager-service-" + Guid.NewGuid().ToString("N"));
        private readonly string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rendario.AccountManagerService.exe");

        static ServiceProgramTests()
        {
            Directory.CreateDirectory(root);
            // Child processes started with UseShellExecute off inherit this variable, so the
            // service reads the same registry folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            using (RegistryKey logging = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\RENDARIO\AccountManager\Logging"))
            {
                logging.SetValue("FileName", Path.Combine(root, "AccountManager.log"));
                // Writes the key to the registry folder before any child process reads it.
                logging.Flush();
            }
        }

        [Fact]
        public void StartsUnderMonoServiceAndRunsUntilStopped()
        {
            string log = Path.Combine(root, "AccountManager.log");
            // --no-daemon keeps the service in the started process so that its Id can be killed,
            // and -l: puts the lock file in the temporary folder.
            using (Process service = Start("mono-service", "--no-daemon -l:" + Path.Combine(root, "lock") + " " + program))
            {
                // Polls up to 300 times at 100 ms intervals, about 30 s in all, for the start
                // line.
                for (int i = 0; i < 300 && !(File.Exists(log) && File.ReadAllText(log).Contains("Service started")); i++)
                    Thread.Sleep(100);
                Assert.Contains("Service started", File.ReadAllText(log));
                Thread.Sleep(1000);
                Assert.False(service.HasExited);

                // kill without a signal option sends SIGTERM; the service is expected to exit
                // within 30 s and then log its stop line.
                Start("kill", service.Id.ToString()).WaitForExit();
                Assert.True(service.WaitForExit(30000));
            }
            Assert.Contains("Service stopped", File.ReadAllText(log));
        }

        [Fact]
        public void InstallAndUninstallSwallowTheirFailures()
        {
            Assert.Equal("=> Registering Assembly as LocalService...", Run("-i").Split('\n')[0]);
            Assert.Equal("=> Unregistering Assembly as LocalService...", Run("-u").Split('\n')[0]);
            Assert.Equal("", Run("-x"));
        }

        private string Run(string argument)
        {
            using (Process process = Start("mono", program + " " + argument))
            {
                // Standard output is read to the end before waiting, so a full pipe cannot block
                // the child.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
                return output.Trim();
            }
        }

        private static Process Start(string file, string arguments)
        {
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }
    }
}
