// Stand-in for ShutterState of the outside Rendario.Common.Metadata library: the state of a detector's shutter.
namespace Rendario.Common.Metadata
{
    public enum ShutterState
    {
        Unknown,
        Opening,
        Closing,
        Opened,
        Closed
    }
}
