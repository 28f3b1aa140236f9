/*
 * Boolean docked flag that takes all of its behaviour from ActualValueDefault<bool>; the
 * constructor adds nothing.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class LoadLockChamberDocked : ActualValueDefault<bool>, ILoadLockChamberDocked
    {
        #region constructor

        public LoadLockChamberDocked()
        {
            
        }

        #endregion
    }
}
