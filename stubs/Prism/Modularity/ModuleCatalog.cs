// Stand-in for Prism.Modularity.ModuleCatalog (Prism library): keeps modules, named after their
// types, with their dependencies and initialization mode.
using System;
using System.Collections.Generic;

namespace Prism.Modularity
{
    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules => modules;

        public virtual void AddModule(ModuleInfo moduleInfo)
        {
            modules.Add(moduleInfo);
        }

        public ModuleCatalog AddModule(Type moduleType, params string[] dependsOn)
        {
            return AddModule(moduleType, InitializationMode.WhenAvailable, dependsOn);
        }

        public ModuleCatalog AddModule(Type moduleType, InitializationMode initializationMode, params string[] dependsOn)
        {
            AddModule(new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName, dependsOn)
            {
                InitializationMode = initializationMode
            });
            return this;
        }
    }
}
