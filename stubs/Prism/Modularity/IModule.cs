// Stand-in for Prism.Modularity.IModule (Prism library): a module that the module manager creates
// and initializes once.
namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}
