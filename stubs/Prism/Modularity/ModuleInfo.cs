// Stand-in for Prism.Modularity.ModuleInfo (Prism library): a catalog entry with the module's
// name, type, the names of the modules it depends on and when it loads.
using System.Collections.ObjectModel;

namespace Prism.Modularity
{
    public class ModuleInfo
    {
        public ModuleInfo(string moduleName, string moduleType, params string[] dependsOn)
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
            DependsOn = new Collection<string>(dependsOn);
        }

        public string ModuleName { get; set; }

        /// <summary>The assembly-qualified name of the module's type.</summary>
        public string ModuleType { get; set; }

        public Collection<string> DependsOn { get; }

        public InitializationMode InitializationMode { get; set; }

        public ModuleState State { get; set; }
    }
}
