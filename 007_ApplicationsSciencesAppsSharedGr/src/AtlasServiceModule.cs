using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Prism.Modularity;

namespace Applications.SciencesAppsShared.GridAtlas.Service
{
    /// <summary>
    /// Starts the grid atlas service program beside the application, with the command line that the shell holds in
    /// its container (its client id, offline when the application is). The service stops when the application ends,
    /// which closes its input. The shell loads this module only when no atlas service runs.
    /// </summary>
    public class AtlasServiceModule : IModule
    {
        public const string AtlasServiceProgram = "Applications.SciencesAppsShared.GridAtlas.ServiceGrpc.exe";
        public const string AtlasServiceCommandLineArgsName = "AtlasServiceCommandLineArgs";

        private IUnityContainer Container { get; }

        public AtlasServiceModule(IUnityContainer container)
        {
            Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void Initialize()
        {
            var args = Container.Resolve<IEnumerable<string>>(AtlasServiceCommandLineArgsName);
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AtlasServiceProgram),
                string.Join(" ", args.Select(arg => "\"" + arg + "\"")))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true
            };
            Container.RegisterInstance(Process.Start(startInfo));
        }
    }
}
