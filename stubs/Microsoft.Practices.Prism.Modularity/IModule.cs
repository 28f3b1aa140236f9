// Stand-in for Microsoft.Practices.Prism.Modularity.IModule (old Prism library): a module that the
// host loads and initializes once.
namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}
