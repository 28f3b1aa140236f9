// Stands in for the Maps host's description of one focal plane of a tile set: its label and depth.
using Rendario.Types;

namespace Rendario.Applications.Perseus.Interfaces
{
    public interface IPlaneInfo
    {
        string Label { get; }

        Length Depth { get; }
    }
}
