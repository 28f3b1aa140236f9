/*
 * Groups six recovery actions created under the object name and runs them as one recovery step.
 * Recover goes through them in a fixed order and starts each one that is both available and
 * startable at the moment it is checked, skipping the others without error. IsAvailable is true
 * when any action is available. CanRecover is true when any action is available and any action is
 * startable, and these need not be the same action.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class LoadLockRecovery : ILoadLockRecovery
	{
		#region Member Variables

		private Rendario.Applications.SAL.IAction RecoverSampleAndHolder;
		private Rendario.Applications.SAL.IAction Recover2ndToArmAtLL;
		private Rendario.Applications.SAL.IAction Recover4thToArmAtLL;
		private Rendario.Applications.SAL.IAction RecoverArm;
		private Rendario.Applications.SAL.IAction RecoverArmToLL;
		private Rendario.Applications.SAL.IAction RecoverHandoffToArmAtLL;

		#endregion

		#region Construction / Destruction

		/// <summary>
		/// All six actions are created eagerly, so the properties below can read them without null
		/// checks.
		/// </summary>
		public LoadLockRecovery(ISessionInformation sessionInfo, string objectName)
		{
			RecoverSampleAndHolder = Rendario.Applications.SAL.SalLogger.Create<ObjectModelAction, Rendario.Applications.SAL.IAction>(sessionInfo, objectName + ".RecoverSampleAndHolder");
			Recover2ndToArmAtLL = Rendario.Applications.SAL.SalLogger.Create<ObjectModelAction, Rendario.Applications.SAL.IAction>(sessionInfo, objectName + ".Recover2ndToArmAtLL");
			Recover4thToArmAtLL = Rendario.Applications.SAL.SalLogger.Create<ObjectModelAction, Rendario.Applications.SAL.IAction>(sessionInfo, objectName + ".Recover4thToArmAtLL");	
			RecoverArm = Rendario.Applications.SAL.SalLogger.Create<ObjectModelAction, Rendario.Applications.SAL.IAction>(sessionInfo, objectName + ".RecoverArm");	
			RecoverArmToLL = Rendario.Applications.SAL.SalLogger.Create<ObjectModelAction, Rendario.Applications.SAL.IAction>(sessionInfo, objectName + ".RecoverArmToLL");
      RecoverHandoffToArmAtLL = Rendario.Applications.SAL.SalLogger.Create<ObjectModelAction, Rendario.Applications.SAL.IAction>(sessionInfo, objectName + ".RecoverHandoffToArmAtLL");
		}
		#endregion

		/// <summary>
		/// Several actions may be started in one call, because a start does not end the sequence.
		/// Each action is checked just before its own start, in the order written. When no action
		/// qualifies, the method returns without doing anything and throws nothing.
		/// </summary>
		public void Recover()
		{
			if (RecoverSampleAndHolder.IsAvailable && RecoverSampleAndHolder.IsStartable)
			{
				RecoverSampleAndHolder.Start();
			}
			if (Recover2ndToArmAtLL.IsAvailable && Recover2ndToArmAtLL.IsStartable)
			{
				Recover2ndToArmAtLL.Start();
			}
			if (Recover4thToArmAtLL.IsAvailable && Recover4thToArmAtLL.IsStartable)
			{
				Recover4thToArmAtLL.Start();
			}
			if (RecoverArm.IsAvailable && RecoverArm.IsStartable)
			{
				RecoverArm.Start();
			}
			if (RecoverArmToLL.IsAvailable && RecoverArmToLL.IsStartable)
			{
				RecoverArmToLL.Start();
			}
      if (RecoverHandoffToArmAtLL.IsAvailable && RecoverHandoffToArmAtLL.IsStartable)
      {
        RecoverHandoffToArmAtLL.Start();
      }
    }

		/// <summary>
		/// True as soon as any one of the six actions is available.
		/// </summary>
		public bool IsAvailable => Recover2ndToArmAtLL.IsAvailable || Recover4thToArmAtLL.IsAvailable || RecoverArm.IsAvailable || RecoverArmToLL.IsAvailable || RecoverHandoffToArmAtLL.IsAvailable || RecoverSampleAndHolder.IsAvailable;
      /// <summary>
      /// Does not require one action to be both available and startable, while Recover does. For
      /// example, with RecoverArm available but not startable and RecoverArmToLL startable but not
      /// available, CanRecover is true yet Recover starts nothing.
      /// </summary>
      public bool CanRecover => IsAvailable && (Recover2ndToArmAtLL.IsStartable || Recover4thToArmAtLL.IsStartable || RecoverArm.IsStartable || RecoverArmToLL.IsStartable || RecoverHandoffToArmAtLL.IsStartable || RecoverSampleAndHolder.IsStartable);
	}
}
