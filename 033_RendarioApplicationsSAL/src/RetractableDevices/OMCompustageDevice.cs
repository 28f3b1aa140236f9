/*
 * Homes the five stage axes of a named object-model object cast to ICompustageDevice, and reports
 * whether all five are homed. Home builds a StageAxisMask of X, Y, Z, B and A, converts it through
 * the static lookup table into a CoordinateMask, and passes that to HomeAxes. IsHomed checks the
 * device's homed axes against the same five coordinate bits held in allAxes.
 */
using System.Collections.Generic;
using Rendario.XT.Instrument.gen;  // used by MicroscopeImplemenation OM objects


using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.RetractableDevices
{
	class OMCompustageDevice : ObjectModelObject
	{

		/// <summary>
		/// Holds the same five coordinate bits that Home requests through the lookup table; extra
		/// homed bits outside this mask do not affect IsHomed.
		/// </summary>
		private CoordinateMask allAxes =
			CoordinateMask.CoordinateMask_X |
			CoordinateMask.CoordinateMask_Y |
			CoordinateMask.CoordinateMask_Z |
			CoordinateMask.CoordinateMask_Yaw |
			CoordinateMask.CoordinateMask_Pitch;



		public OMCompustageDevice(ISessionInformation sessionInformation, string objectModelObjectName)
			: base(sessionInformation, objectModelObjectName)
		{
		}

		public void Home()
		{
			StageAxisMask stageAxisMask = StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.B | StageAxisMask.A;
			CoordinateMask mask = ToServerCompustageAxisMask(stageAxisMask);
			CompustageDevice.HomeAxes(mask);
		}
		ICompustageDevice CompustageDevice
		{
			get { return (ICompustageDevice)this.OMObject; }
		}


		public bool IsHomed()
		{
			// Example: homed axes X|Y|Z|Yaw with Pitch missing, masked with allAxes, leaves four
			// bits, which differ from allAxes, so the result is false.
			return ((CompustageDevice.GetHomedAxes() & allAxes) == allAxes);
		}

		/// <summary>
		/// B maps to Pitch and A maps to Yaw; any StageAxisMask bit not in this table is dropped by
		/// the conversion.
		/// </summary>
		static Dictionary<StageAxisMask, CoordinateMask> stageAxisMaskToCompustageAxesMask = new Dictionary<StageAxisMask, CoordinateMask>()
		{
			{StageAxisMask.X, CoordinateMask.CoordinateMask_X},
			{StageAxisMask.Y, CoordinateMask.CoordinateMask_Y},
			{StageAxisMask.Z, CoordinateMask.CoordinateMask_Z},
			{StageAxisMask.B, CoordinateMask.CoordinateMask_Pitch},
			{StageAxisMask.A, CoordinateMask.CoordinateMask_Yaw}
		};

		/// <summary>
		/// Converts from an instance of StageAxisMask to an instance of CoordinateMask (for compustage axes).
		/// </summary>
		/// <returns>Converted value</returns>
		/// <param name="stageAxisMask">Value to convert</param>
		public static CoordinateMask ToServerCompustageAxisMask(StageAxisMask stageAxisMask)
		{
			// Starts empty, so an input with no mapped bits yields a zero mask.
			CoordinateMask serverCompustageAxisMask = 0;
			foreach (var keyValuePair in stageAxisMaskToCompustageAxesMask)
			{
				StageAxisMask key = keyValuePair.Key;
				CoordinateMask value = keyValuePair.Value;
				// Each key is tested on its own, so an input such as X|B sets both
				// CoordinateMask_X and CoordinateMask_Pitch.
				if ((stageAxisMask & key) != 0)
				{
					serverCompustageAxisMask |= value;
				}
			}
			return serverCompustageAxisMask;
		}

	}
}
