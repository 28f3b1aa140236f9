/*
 * Groups six object-model recovery actions for the load lock behind one recovery interface. The
 * constructor creates each action under the given object name plus a fixed suffix. Recover walks
 * them in a fixed order and starts each one that reports itself both available and startable.
 * IsAvailable and CanRecover summarize the whole set with OR over the six actions. No state is
 * kept besides the six action references.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    using IAction = Rendario.Applications.SAL.IAction;

    /// <summary>
    /// Load lock Down Recovery
    /// </summary>
    internal class LoadLockRecovery : ILoadLockRecovery
    {

        /// <summary>
        /// Each field is one sub-action addressed as objectName plus its own name; for example,
        /// "X.Recovery" yields "X.Recovery.RecoverArm".
        /// </summary>
        private IAction RecoverSampleAndHolder, Recover2ndToArmAtLL,
            Recover4thToArmAtLL, RecoverArm, RecoverArmToLL, RecoverHandoffToArmAtLL;

        public LoadLockRecovery(ISessionInformation sessionInfo, string objectName)
        {
            this.RecoverSampleAndHolder = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverSampleAndHolder");
            this.Recover2ndToArmAtLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".Recover2ndToArmAtLL");
            this.Recover4thToArmAtLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".Recover4thToArmAtLL");
            this.RecoverArm = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverArm");
            this.RecoverArmToLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverArmToLL");
            this.RecoverHandoffToArmAtLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverHandoffToArmAtLL");
        }

        #region Implementation of ILoadLockRecovery
        public void Recover()
        {
            // Each action is checked and started on its own, so anywhere from zero to six may
            // start in one call, and the checks for a later action are read after the earlier ones
            // have been started.
            if (this.RecoverSampleAndHolder.IsAvailable && this.RecoverSampleAndHolder.IsStartable)
            {
                RecoverSampleAndHolder.Start();
            }
            if (this.Recover2ndToArmAtLL.IsAvailable && Recover2ndToArmAtLL.IsStartable)
            {
                Recover2ndToArmAtLL.Start();
            }
            if (this.Recover4thToArmAtLL.IsAvailable && Recover4thToArmAtLL.IsStartable)
            {
                Recover4thToArmAtLL.Start();
            }
            if (this.RecoverArm.IsAvailable && RecoverArm.IsStartable)
            {
                RecoverArm.Start();
            }
            if (this.RecoverArmToLL.IsAvailable && RecoverArmToLL.IsStartable)
            {
                RecoverArmToLL.Start();
            }
            if (this.RecoverHandoffToArmAtLL.IsAvailable && RecoverHandoffToArmAtLL.IsStartable)
            {
                RecoverHandoffToArmAtLL.Start();
            }
        }
        #endregion
        #region Implementation of IIsAvailable

        /// <summary>
        /// True as soon as any one of the six actions is available; false only if none is.
        /// </summary>
        public bool IsAvailable => this.RecoverSampleAndHolder.IsAvailable || this.Recover2ndToArmAtLL.IsAvailable ||
                                   this.Recover4thToArmAtLL.IsAvailable || this.RecoverArm.IsAvailable ||
                                   this.RecoverArmToLL.IsAvailable || this.RecoverHandoffToArmAtLL.IsAvailable;

        #endregion
        /// <summary>
        /// Availability and startability are tested across the set separately. If RecoverArm is
        /// available but not startable and RecoverArmToLL is startable but not available,
        /// CanRecover is true yet Recover starts nothing.
        /// </summary>
        public bool CanRecover => this.IsAvailable &&
                                 (this.RecoverSampleAndHolder.IsStartable || this.Recover2ndToArmAtLL.IsStartable ||
                                 this.Recover4thToArmAtLL.IsStartable || this.RecoverArm.IsStartable ||
                                 this.RecoverArmToLL.IsStartable || this.RecoverHandoffToArmAtLL.IsStartable);
    }
}
