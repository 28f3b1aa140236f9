// Stand-in for Prism.Modularity.IModuleCatalog (Prism library): the modules that the application
// knows of.
using System.Collections.Generic;

namespace Prism.Modularity
{
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void AddModule(ModuleInfo moduleInfo);
    }
}
