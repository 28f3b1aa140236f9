// Beam mode descriptor of the microscope access layer that no part holds: the mode and the text a user sees for it.
// Two descriptors of one mode are equal, as the mode controls look a requested mode up in their allowed modes.
namespace Rendario.Applications.SAL
{
    public class BeamModeDescriptor
    {
        private BeamModeDescriptor(BeamMode beamMode)
        {
            BeamMode = beamMode;
        }

        public BeamMode BeamMode { get; }

        public string UserString => BeamMode.ToString();

        public static BeamModeDescriptor FromBeamMode(BeamMode beamMode)
        {
            return new BeamModeDescriptor(beamMode);
        }

        public override bool Equals(object obj)
        {
            return obj is BeamModeDescriptor other && other.BeamMode == BeamMode;
        }

        public override int GetHashCode()
        {
            return BeamMode.GetHashCode();
        }

        public override string ToString()
        {
            return UserString;
        }
    }
}
