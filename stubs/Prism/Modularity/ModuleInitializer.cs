// Stand-in for Prism.Modularity.ModuleInitializer (Prism library): creates the module through the
// service locator, so that its constructor gets its dependencies, and initializes it.
using System;
using CommonServiceLocator;

namespace Prism.Modularity
{
    public class ModuleInitializer : IModuleInitializer
    {
        private readonly IServiceLocator serviceLocator;

        public ModuleInitializer(IServiceLocator serviceLocator)
        {
            this.serviceLocator = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
        }

        public void Initialize(ModuleInfo moduleInfo)
        {
            var moduleType = Type.GetType(moduleInfo.ModuleType, true);
            var module = (IModule)serviceLocator.GetInstance(moduleType);
            module.Initialize();
        }
    }
}
