using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// The chamber cleaning time of the plasma cleaning.
    /// </summary>
    internal class ChamberCleaningTime : ObjectModelControlItemInteger, IChamberCleaningTime
        {
        #region Public Constructors

        /// <summary>
        /// An integer control item. Its value and limits come from the platform object named by
        /// objectName.
        /// </summary>
        public ChamberCleaningTime(SessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
