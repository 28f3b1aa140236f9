/*
 * Names whether an atlas is unused, in one session or multi-grid.
 */
namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    public enum AtlasUsageStatus
    {
        NotUsed,
        SingleSession,
        MultiGridSession
    }
}
