// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>What a stage move asks for: the position, how it is read (mode and coordinate system), and whether the cap probe and the Z-Y link take part.</summary>
    [Serializable]
    public class MoveSettings
    {
        public Position Position { get; set; }

        public PositioningMoveMode PositioningMoveMode { get; set; }

        public PositioningCoordinateSystem PositioningCoordinateSystem { get; set; }

        public bool PositionMoveWithCapprobe { get; set; }

        public bool UseZYLink { get; set; }
    }
}
