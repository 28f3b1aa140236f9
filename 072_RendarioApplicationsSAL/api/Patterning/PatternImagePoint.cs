// Structure of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>One point of a pattern in the pixels of the active image, and whether the beam is blanked there.</summary>
    public struct PatternImagePoint
    {
        public int X { get; set; }

        public int Y { get; set; }

        public bool BeamBlank { get; set; }
    }
}
