// Stand-in for Prism.Modularity.ModuleManager (Prism library): initializes the startup modules of
// the catalog, and an on-demand module when asked by name, each after the modules it depends on
// and each once.
using System;
using System.Linq;

namespace Prism.Modularity
{
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleInitializer moduleInitializer;
        private readonly IModuleCatalog moduleCatalog;

        public ModuleManager(IModuleInitializer moduleInitializer, IModuleCatalog moduleCatalog)
        {
            this.moduleInitializer = moduleInitializer ?? throw new ArgumentNullException(nameof(moduleInitializer));
            this.moduleCatalog = moduleCatalog ?? throw new ArgumentNullException(nameof(moduleCatalog));
        }

        public void Run()
        {
            foreach (var module in moduleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable).ToList())
            {
                Load(module);
            }
        }

        public void LoadModule(string moduleName)
        {
            Load(Find(moduleName));
        }

        private ModuleInfo Find(string moduleName)
        {
            // A name missing from the catalog gives InvalidOperationException in this stub, where
            // Prism's ModuleManager throws its ModuleNotFoundException.
            return moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == moduleName)
                   ?? throw new InvalidOperationException($"The module catalog holds no module named '{moduleName}'.");
        }

        private void Load(ModuleInfo module)
        {
            if (module.State == ModuleState.Initialized)
            {
                return;
            }
            if (module.State == ModuleState.Initializing)
            {
                // Prism finds such cycles when it validates the catalog and throws
                // CyclicDependencyFoundException; this stub finds them only while loading a
                // module.
                throw new InvalidOperationException($"Module '{module.ModuleName}' depends on itself through its dependencies.");
            }

            module.State = ModuleState.Initializing;
            try
            {
                foreach (var dependency in module.DependsOn)
                {
                    Load(Find(dependency));
                }
                moduleInitializer.Initialize(module);
                module.State = ModuleState.Initialized;
            }
            catch
            {
                module.State = ModuleState.NotStarted;
                throw;
            }
        }
    }
}
