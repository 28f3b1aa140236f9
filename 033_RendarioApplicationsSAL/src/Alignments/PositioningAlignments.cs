/*
 * Builds the stage alignment object and the five home-offset objects for one positioning
 * object-model node, all created once in the constructor and exposed read-only.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Alignments
{
    class PositioningAlignments : IPositioningAlignments
    {
        private IStageAlignments stageAlignments;

        public PositioningAlignments(ISessionInformation sessionInfo, string objectName)
        {
            // Each child path is the given objectName plus a fixed suffix, so a name such as
            // "Alignments.Positioning" yields "Alignments.Positioning.Stage" and
            // "Alignments.Positioning.HomeOffsetR". The dot comes from the suffix, so objectName
            // should not end with one, or the path would contain two.
            stageAlignments = SalLogger.Create<StageAlignments, IStageAlignments>(sessionInfo, objectName + ".Stage");
            HomeOffsetR = SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetR");
            HomeOffsetT = SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetT");
            HomeOffsetX = SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetX");
            HomeOffsetY = SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetY");
            HomeOffsetZ = SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetZ");
        }

        public IStageAlignments StageAlignments => stageAlignments;

        public IHomeOffset HomeOffsetR { get; }

        public IHomeOffset HomeOffsetT { get; }

        public IHomeOffset HomeOffsetX { get; }

        public IHomeOffset HomeOffsetY { get; }

        public IHomeOffset HomeOffsetZ { get; }
    }
}
