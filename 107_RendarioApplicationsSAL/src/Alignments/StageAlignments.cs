namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Both raw positions are new default Position values on every read, and the constructor
    /// ignores its arguments.
    /// </summary>
    internal class StageAlignments : IStageAlignments
    {
        public StageAlignments(ISessionInformation sessionInfo, string objectName)
        {
        }

        public Position CoarseStageRawPosition =>
            new Position();

        public Position FineStageRawPosition =>
            new Position();
    }
}
