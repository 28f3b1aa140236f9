/*
 * Dwell-time parameter whose actual value lives in the shared DataSimulation table, keyed by the
 * beam type derived from the object name, so FrameTime reads the same value.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Time the beam dwells on a particular position when scanning
	/// </summary>
	internal class DwellTime : ObjectModelParameterFloat<Time>, IDwellTime
	{
		#region class functions

		/// <summary>
		/// Starts at 3 µs and is limited to 1 ps through 1 ms.
		/// </summary>
		public DwellTime(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName,
				new Time(3e-6), new Limits<Time>(new Time(1e-12), new Time(1e-3)))
		{
		}

		#endregion

		#region public properties

		public override Time ActualValue
		{
			get
			{
				return DataSimulation.DwellTimes[DataSimulation.DetermineBeamtype(ObjectName)];
			}

			set
			{
				base.ActualValue = value;
				DataSimulation.UpdateDwellTimes(ObjectName, value);
			}
		}

		#endregion
	}
}
