// Structure of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>One point of a streamed pattern: where the beam goes, how long it dwells there (seconds) and whether it is blanked.</summary>
    public struct PatternPoint
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Dwell { get; set; }

        public bool Blank { get; set; }
    }
}
