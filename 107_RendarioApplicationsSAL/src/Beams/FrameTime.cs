/*
 * Frame-time parameter whose actual value is derived on each read from the shared DataSimulation
 * dwell time and scan resolution of the beam named by the object.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Time needed to scan one frame
	/// </summary>
	internal class FrameTime : ObjectModelParameterFloat<Time>, IFrameTime
	{
		#region class functions

		public FrameTime(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName,
				new Time(0.42), new Limits<Time>(new Time(1e-12), new Time(1000d)))
		{
		}

		#endregion

		#region public properties

		public override Time ActualValue
		{
			get
			{
				// Calculates the frame time:
				// One frame = DwellTime * Height *  Width * 1.1
				Common.Metadata.BeamType whichBeamCaller = DataSimulation.DetermineBeamtype( ObjectName );

				ScanResolution beamScanningResolution = DataSimulation.GetBeamScanningResolution( whichBeamCaller );
				// Example: a dwell of 1 µs at 1024 × 768 gives 1e-6 × 786432 × 1.1 ≈ 0.865 s; this
				// getter does not read the 0.42 s start value.
				return DataSimulation.DwellTimes[ whichBeamCaller ]
				* (double)beamScanningResolution.Height
				* (double)beamScanningResolution.Width
				* 1.1;
			}
		}

		#endregion		
	}
}
