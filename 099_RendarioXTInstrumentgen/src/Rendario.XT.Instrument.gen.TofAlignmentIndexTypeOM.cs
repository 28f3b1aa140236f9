/*
 * Lists six alignment index kinds with implicit values 0 to 5 in declared order, so reordering the
 * members changes their values.
 */
namespace Rendario.XT.Instrument.gen
{
    public enum TofAlignmentIndexTypeOM
    {
        enTofAlignmentBeam,
        enTofAlignmentScanType,
        enTofAlignmentOpticsIndex,
        TofAlignmentIndexTypeOM_Mass,
        TofAlignmentIndexTypeOM_Width,
        TofAlignmentIndexTypeOM_Echo
    }
}
