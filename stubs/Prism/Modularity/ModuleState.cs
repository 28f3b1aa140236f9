// Stand-in for Prism.Modularity.ModuleState (Prism library): how far a module in the catalog has
// been loaded.
namespace Prism.Modularity
{
    public enum ModuleState
    {
        NotStarted,
        Initializing,
        Initialized
    }
}
