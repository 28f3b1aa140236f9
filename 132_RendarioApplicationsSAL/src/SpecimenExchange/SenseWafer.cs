/*
 * Reports the wafer sensing object as unavailable, with IsAvailable returning false on every read.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	public class SenseWafer : ISenseWafer
	{
		/// <summary>
		/// The session and object name passed in, for example by OMObjectILoadLockExchangeDevice,
		/// are not stored.
		/// </summary>
		public SenseWafer(ISessionInformation sessionInfo, string objectName)
		{
		}

		public ISenseWaferInternalRobot InternalRobot
		{
			get { throw new NotImplementedException(); }
		}
		public ISenseWaferLowerSlot LowerSlot
		{
			get { throw new NotImplementedException(); }
		}
		public ISenseWaferStage Stage
		{
			get { throw new NotImplementedException(); }
		}
		public ISenseWaferUpperSlot UpperSlot
		{
			get { throw new NotImplementedException(); }
		}

		#region IIsAvailable Members

		public bool IsAvailable
		{
			get { return false; }
		}

		#endregion
	}
}
