// Stands in for a detector of the xT server's object model: its type, whether it can be selected, and its gain and
// offset (contrast and brightness), which shape the signal that a scan reads from it.
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class DetectorObject : IDetector
    {
        public DetectorObject(enDetectorType type, string name)
        {
            Type = type;
            Name = name;
        }

        public enDetectorType Type { get; }

        /// <summary>The name that the image's memento gives the detector.</summary>
        public string Name { get; }

        public bool IsSelectable => true;

        public ControlItemFloat Gain { get; } = new ControlItemFloatObject(0.5, 0, 1);

        public ControlItemFloat Offset { get; } = new ControlItemFloatObject(0.5, 0, 1);
    }
}
