// Stand-in for Prism.Modularity.InitializationMode (Prism library): whether a module loads at
// startup or only when asked for by name.
namespace Prism.Modularity
{
    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }
}
