/*
 * Holds vacuum settings under one object name and creates the continuous pumping option once, at
 * construction.
 */
namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL.Infrastructure;

    internal class VacuumAlignments : IVacuumAlignments
    {
        private ISessionInformation sessionInfo;
        private string objectName;
        private IContinuousPumping continuousPumping;

        public VacuumAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
            // The child name adds a suffix, so "Vacuum" gives "Vacuum.ContinuousPumping". The
            // instance is reused, so handlers on StateChanged stay attached.
            continuousPumping = new ContinuousPumpingOption(sessionInfo, objectName + ".ContinuousPumping");
        }

        public IContinuousPumping ContinuousPumping => continuousPumping;
    }
}
