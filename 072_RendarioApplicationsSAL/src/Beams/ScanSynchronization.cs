/*
 * Implements scan synchronization without support. Every property getter and setter throws
 * NotSupportedException with one shared message, and IsAvailable reports false.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// not supported on this xT version
	/// </summary>
	public class ScanSynchronization : IScanSynchronization, IIsAvailable
	{
		private const string NotSupportedMessage = "This is not supported on this version of xT.";

		/// <summary>
		/// Both arguments are ignored, so construction never fails and no object model binding is
		/// made.
		/// </summary>
		public ScanSynchronization(ISessionInformation sessionInfo,
			string scanSynchronizationObjectName)
		{
		}

		public ScanSyncMode SyncMode
		{
			get
			{
				throw new NotSupportedException(NotSupportedMessage);
			}

			set
			{
				throw new NotSupportedException(NotSupportedMessage);
			}
		}

		public uint BurstCount
		{
			get
			{
				throw new NotSupportedException(NotSupportedMessage);
			}

			set
			{
				throw new NotSupportedException(NotSupportedMessage);
			}
		}

		public bool TriggerEnabled
		{
			get
			{
				throw new NotSupportedException(NotSupportedMessage);
			}

			set
			{
				throw new NotSupportedException(NotSupportedMessage);
			}
		}

		/// <summary>
		/// Always false, so callers can check this before touching the members that throw.
		/// </summary>
		public bool IsAvailable
		{
			get {
				return false;
			}
		}
	}
}
