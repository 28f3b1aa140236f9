/*
 * Groups a stage-alignment object and five home-offset objects for one positioning device. Each is
 * created through SalLogger.Create on a path made of the given objectName plus a fixed suffix:
 * ".Stage", ".HomeOffsetR", ".HomeOffsetT", ".HomeOffsetX", ".HomeOffsetY" and ".HomeOffsetZ". All
 * are built once in the constructor and exposed read-only.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Alignments
{
    internal class PositioningAlignments : IPositioningAlignments
    {
        private IStageAlignments stageAlignments;

        public PositioningAlignments(ISessionInformation sessionInfo, string objectName)
        {
            stageAlignments = SalLogger.Create<StageAlignments, IStageAlignments>(sessionInfo, objectName + ".Stage");
            HomeOffsetR =
                SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetR");
            HomeOffsetT =
                SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetT");
            HomeOffsetX =
                SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetX");
            HomeOffsetY =
                SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetY");
            HomeOffsetZ =
                SalLogger.Create<HomeOffset, IHomeOffset>(sessionInfo, objectName + ".HomeOffsetZ");
        }

        public IStageAlignments StageAlignments => stageAlignments;

        public IHomeOffset HomeOffsetR { get; }

        public IHomeOffset HomeOffsetT { get; }

        public IHomeOffset HomeOffsetX { get; }

        public IHomeOffset HomeOffsetY { get; }

        public IHomeOffset HomeOffsetZ { get; }
    }
}
