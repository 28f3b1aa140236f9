using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// A status parameter value that specifies whether the a-tube overcurrent 
	/// protection has been activated or not. 
	/// </summary>
	internal class ATubeOvercurrentProtectionIsActivated : ObjectModelParameterBoolean, IATubeOvercurrentProtectionIsActivated
	{
		#region class functions

		/// <summary>
		/// Read-only style status flag for a-tube overcurrent protection; its value comes entirely
		/// from the boolean parameter base.
		/// </summary>
		public ATubeOvercurrentProtectionIsActivated(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{ 
		}

		#endregion		
	}
}
