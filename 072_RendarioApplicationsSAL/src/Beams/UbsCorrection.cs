/*
 * Implements the UBS correction interface with no working member. Every property accessor and both
 * correction table methods throw NotSupportedException carrying a single shared message, while
 * IsAvailable returns false. Construction ignores its arguments and keeps no state, so creating an
 * instance never touches the object model.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// not supported on this xT version
	/// </summary>
	public class UbsCorrection : IUbsCorrection, IIsAvailable
	{
		/// <summary>
		/// Used by each throwing member, so changing the text here changes the message of every
		/// exception this class raises.
		/// </summary>
		private const string NotSupportedMessage = "This is not supported on this version of xT.";

		/// <summary>
		/// Both arguments are ignored; the object holds no session or object model binding.
		/// </summary>
		public UbsCorrection(ISessionInformation sessionInfo,
			string ubsCorrectionObjectName)
		{
		}

		public bool Enabled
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

		public Time UpdatePeriod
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

		public double XCorrectionScalar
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

		public double XCorrectionOffset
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

		public double XCorrectionPhase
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

		public double YCorrectionScalar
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

		public double YCorrectionOffset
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

		public double YCorrectionPhase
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

		public DCSCorrectionTable GetCorrectionTable()
		{
			throw new NotSupportedException(NotSupportedMessage);
		}

		/// <summary>
		/// Throws before reading any of the four arrays, so null arrays or mismatched lengths make
		/// no difference.
		/// </summary>
		public void SetCorrectionTable(double[] xCorrections, double[] yCorrections, double[] xCorrectionPeriods, double[] yCorrectionPeriods)
		{
			throw new NotSupportedException(NotSupportedMessage);
		}

		/// <summary>
		/// Fixed at false; checking it first lets callers avoid the exceptions raised by every
		/// other member.
		/// </summary>
		public bool IsAvailable
		{
			get {
				return false;
			}
		}
	}
}
