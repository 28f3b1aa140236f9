// Stands in for the Maps host's focal-plane description: its label and depth.
using Rendario.Applications.Perseus.Interfaces;
using Rendario.Types;

namespace Rendario.Applications.Perseus.Project
{
    public class PlaneInfo : IPlaneInfo
    {
        public PlaneInfo(string label, Length depth)
        {
            Label = label;
            Depth = depth;
        }

        public string Label { get; }

        public Length Depth { get; }
    }
}
