// Stand-in for Prism.Modularity.IModuleManager (Prism library): loads the startup modules and, on
// demand, a module by name.
namespace Prism.Modularity
{
    public interface IModuleManager
    {
        void Run();

        void LoadModule(string moduleName);
    }
}
