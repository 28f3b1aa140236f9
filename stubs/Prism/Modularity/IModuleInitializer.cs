// Stand-in for Prism.Modularity.IModuleInitializer (Prism library): creates and initializes one
// module.
namespace Prism.Modularity
{
    public interface IModuleInitializer
    {
        void Initialize(ModuleInfo moduleInfo);
    }
}
