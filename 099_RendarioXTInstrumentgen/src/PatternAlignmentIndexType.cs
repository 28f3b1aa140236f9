/*
 * Three alignment index kinds, 0 to 2, with Beam as the zero default.
 */
namespace Rendario.XT.Instrument.gen
{
    public enum PatternAlignmentIndexType
    {
        enPatternAlignmentBeam = 0,
        enPatternAlignmentOpticsIndex = 1,
        enPatternAlignmentDwellTime = 2
    }
}
