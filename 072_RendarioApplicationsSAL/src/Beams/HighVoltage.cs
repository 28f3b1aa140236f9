using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class HighVoltage : ObjectModelControlItemFloat<Voltage>, IHighVoltage
	{
		#region fields

		/// <summary>
		/// This is the private member for property 'SettlingTimes'.
		/// The setters and getters deliver copies, so the variable needs to be thread-safe
		/// </summary>
		private ValueChangeSettlingTimes settlingTimes;

		#endregion

		#region constructor

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sessionInfo"> sessionInfo object </param>
		/// <param name="objectModelObjectName"> full object model path to the property </param>
		public HighVoltage(ISessionInformation sessionInfo, string objectModelObjectName)
			: base(sessionInfo, objectModelObjectName)
		{

		}
		#endregion

		#region properties

		/// <summary>
		/// IMPORTANT:   If you are getting or setting the SettlingTimes through a Proxy/Wrapper you
		///              must make a second call to the Proxy/Wrapper for the second array.  If you
		///              use the same object from the Proxy/Wrapper, the second update will replace
		///              the first.
		/// </summary>
		public ValueChangeSettlingTimes SettlingTimes
		{

			// Returns a clone, so changes a caller makes to the returned object never reach the
			// stored settling times; null when none are set.
			get
			{
				lock (settlingTimesLock)
				{
					ValueChangeSettlingTimes holderObject = null;
					if (settlingTimes != null)
					{
						holderObject = (ValueChangeSettlingTimes)settlingTimes.Clone();
					}
					return holderObject;
				}
			}

			set
			{
				lock (settlingTimesLock)
				{
					if (value != null)
					{
						// Stores a clone so later changes to the caller's object do not alter the
						// stored data.
						settlingTimes = (ValueChangeSettlingTimes)value.Clone();
					}
					else
					{
						settlingTimes = null;
					}
				}
			}
		}
		#endregion

		#region method

		public override Voltage TargetValue
		{
			get
			{
				return base.TargetValue;
			}

			set
			{
				// Blocks the calling thread for the computed settling time after the voltage is
				// written, so this setter can take seconds to return.
				DoSetHighVoltage(value, GetSetHighVoltageSettlingTime(value));
			}
		}

		#endregion

		#region IHighVoltage members

		/// <summary>
		/// calculates the settling time needed for a HV change on this current beam
		/// If no start voltage is passed, the current target value is used as the start
		/// </summary>
		public double? GetSetHighVoltageSettlingTime(Voltage toHighVoltage, Voltage fromHighVoltage = null)
		{
			// if we have no settling time data then do not pass back a number
			// (an empty array will return 0 as a settling time so we return null)
			if (settlingTimes == null)
			{
				// Null, unlike 0, tells the caller that no settling data is available at all.
				return null;
			}

			if (fromHighVoltage == null)
			{
				// in case the user wants an estimate of the settling time required,
				// before setting the high voltage to the passed value.
				fromHighVoltage = base.TargetValue;
			}

			// Stays 0 when the change is within the threshold, so small changes return 0 rather
			// than null.
			var settlingTime = 0.0;
			lock (settlingTimesLock)
			{
		    // only get a settling time if we have data and are changing by more than the
			// start from/end to voltage change threshold
				if ((settlingTimes != null) &&
			    (System.Math.Abs((double)(fromHighVoltage - toHighVoltage)) > (double)(0.2 * toHighVoltage)))
				{
					// Example: going from 10 kV to 30 kV changes by 20 kV, which exceeds 0.2 × 30
					// = 6 kV, so the table is consulted; going from 28 kV to 30 kV (2 kV) returns
					// 0.
					settlingTime = settlingTimes.GetSettlingTime((double)fromHighVoltage, (double)toHighVoltage);
				}
			}
			return settlingTime;
		}

		#endregion

		#region methods

		/// <summary>
		/// the method that does the actual voltage set and wait
		/// </summary>
		private void DoSetHighVoltage(Voltage highVoltage, double? settlingTime)
		{
			// The voltage is written before the wait, so the settling delay runs after the
			// hardware has received the new target.
			base.TargetValue = highVoltage;

			if (settlingTime.HasValue)
			{
				WaitSettlingTime(settlingTime.Value);
			}
		}

		/// <summary>
		/// Sleeps the thread for the input time if the value is larger than double epsilon
		/// Settling time is in seconds SleepTimeInt is in milliseconds
		/// </summary>
		/// <param name="settlingTime"></param>
		private void WaitSettlingTime(double  settlingTime)
		{
			// Zero or negative times skip the sleep. The cast truncates, so 1.2345 s sleeps 1234
			// ms.
			if (settlingTime > double.Epsilon)
			{
				// only actually sleep if necessary. convert from seconds to millisec
				Sleeping.Sleep((int)(settlingTime * 1000));
			}
		}

		#endregion // methods

		/// <summary>
		/// Guards every access to settlingTimes, because the getter and setter clone it and may be
		/// called from different threads.
		/// </summary>
		private object settlingTimesLock = new object();
	}
}
