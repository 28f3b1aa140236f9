using System.Diagnostics.CodeAnalysis;

namespace Rendario.Applications.SAL.Microscope
{
	[SuppressMessage("ReSharper", "MemberHidesStaticFromOuterClass")]
	[SuppressMessage("ReSharper", "RedundantAssignment")]
	[SuppressMessage("ReSharper", "ConvertToAutoProperty")]
	[SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
	[SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
	internal class OMObjectSession : OMObjectSessionBase
	{
		/// <summary>
		/// This boolean variable tells if the client is locked
		/// or not. Defaull is false.
		/// </summary> 
		/// <remarks>
		/// To true, work is done by LockSession.
		/// To false, work is done by UnlockSession.
		/// </remarks>
		private bool isLocked = false;

		/// <summary>
		/// Number of time we call to LockSession.
		/// </summary> 
		private int lockCounter = 0;


		public OMObjectSession(string sessionObjectName)
			: base(sessionObjectName)
		{
		}

		public override void StartSession()
		{
		}

		public override void StopSession()
		{
		}


		/// <summary>
		/// Locks nest. Each call adds one to lockCounter, and the session stays locked until
		/// UnlockSession has been called the same number of times.
		/// </summary>
		public override void LockSession()
		{
			++lockCounter;
			isLocked = true;

		}

		/// <summary>
		/// The counter never drops below zero. For example, two locks then three unlocks leave the
		/// count at 0 and isLocked false, and the extra unlock has no effect.
		/// </summary>
		public override void UnlockSession()
		{
			if (lockCounter > 0)
			{
				--lockCounter;
			}
			if (lockCounter <= 0)
			{
				isLocked = false;
			}
		}


		public bool IsLocked
		{
			get { return isLocked; }
		}

	}
}
