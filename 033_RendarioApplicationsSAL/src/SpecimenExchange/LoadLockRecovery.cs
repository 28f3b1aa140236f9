/*
 * Offers load lock recovery as six named object-model actions bound under one object name. Recover
 * checks the actions one at a time in a fixed order and starts each one that is available and
 * startable at that moment. IsAvailable reports whether any action is available. CanRecover adds
 * the need for at least one startable action. Actions that cannot run are skipped silently, so a
 * Recover call may start none of them.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Provide specific implementations of how to recover conditions where the instrument
    /// state is botched.
    /// </summary>
    internal class LoadLockRecovery : ILoadLockRecovery
    {
        /// <summary>
        /// Each field holds an action bound to objectName plus the field's own name, for example
        /// X.RecoverArm when objectName is X.
        /// </summary>
        private IAction RecoverSampleAndHolder;
        private IAction Recover2ndToArmAtLL;
        private IAction Recover4thToArmAtLL;
        private IAction RecoverArm;
        private IAction RecoverArmToLL;
        private IAction RecoverHandoffToArmAtLL;

        public LoadLockRecovery(ISessionInformation sessionInfo, string objectName)
        {
            this.RecoverSampleAndHolder = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverSampleAndHolder");
            this.Recover2ndToArmAtLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".Recover2ndToArmAtLL");
            this.Recover4thToArmAtLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".Recover4thToArmAtLL");
            this.RecoverArm = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverArm");
            this.RecoverArmToLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverArmToLL");
            this.RecoverHandoffToArmAtLL = SalLogger.Create<ObjectModelAction, IAction>(sessionInfo, objectName + ".RecoverHandoffToArmAtLL");
        }

        /// <summary>
        /// Each action's checks are read just before its own Start, after any earlier action in
        /// this sequence has been started.
        /// </summary>
        public void Recover()
        {
            if (this.RecoverSampleAndHolder.IsAvailable && this.RecoverSampleAndHolder.IsStartable)
            {
                this.RecoverSampleAndHolder.Start();
            }

            if (this.Recover2ndToArmAtLL.IsAvailable && this.Recover2ndToArmAtLL.IsStartable)
            {
                this.Recover2ndToArmAtLL.Start();
            }

            if (this.Recover4thToArmAtLL.IsAvailable && this.Recover4thToArmAtLL.IsStartable)
            {
                this.Recover4thToArmAtLL.Start();
            }

            if (this.RecoverArm.IsAvailable && this.RecoverArm.IsStartable)
            {
                this.RecoverArm.Start();
            }

            if (this.RecoverArmToLL.IsAvailable && this.RecoverArmToLL.IsStartable)
            {
                this.RecoverArmToLL.Start();
            }

            if (this.RecoverHandoffToArmAtLL.IsAvailable && this.RecoverHandoffToArmAtLL.IsStartable)
            {
                this.RecoverHandoffToArmAtLL.Start();
            }
        }
        /// <summary>
        /// This is true as soon as any one of the six actions is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return this.Recover2ndToArmAtLL.IsAvailable ||
                       this.Recover4thToArmAtLL.IsAvailable ||
                       this.RecoverArm.IsAvailable ||
                       this.RecoverArmToLL.IsAvailable ||
                       this.RecoverHandoffToArmAtLL.IsAvailable ||
                       this.RecoverSampleAndHolder.IsAvailable;

            }
        }

        /// <summary>
        /// Availability and startability are checked across different actions. If RecoverArm is
        /// available but not startable, and RecoverArmToLL is startable but not available, this
        /// returns true, yet Recover starts neither action.
        /// </summary>
        public bool CanRecover
        {
            get
            {
                return this.IsAvailable && 
                       (this.Recover2ndToArmAtLL.IsStartable ||
                        this.Recover4thToArmAtLL.IsStartable ||
                        this.RecoverArm.IsStartable ||
                        this.RecoverArmToLL.IsStartable ||
                        this.RecoverHandoffToArmAtLL.IsStartable ||
                        this.RecoverSampleAndHolder.IsStartable);
            }
        }
    }
}
