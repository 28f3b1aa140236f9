using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Windows;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	#region Beam SAL interfaces

	/// <summary>
	/// Describes the beam spot position on the specimen.
	/// </summary>
	internal class BeamSpot : ObjectModelControlItemFloat, IBeamSpot
	{
		public BeamSpot(ISessionInformation sessionInfo, string beamSpotObjectModelName)
			: base(sessionInfo, beamSpotObjectModelName)
		{
            // Flag is true only when the object model name contains "ElectronBeam".
            this.fx = (beamSpotObjectModelName.Contains("ElectronBeam")) ? true : false;
        }

		/// <summary>
		/// Defaults to 1.0 when the scanning subsystem does not implement sensitivity; otherwise
		/// the value is kept no lower than 0.1.
		/// </summary>
		public override double Sensitivity
		{
			get
			{
				// So this is really weird. Evidently calling ControlItemFloat.Sensitivity
				// causes this weird error, known only to the scanning subsystem. Instead of
				// fixing it, let's just hard-code to something safe, that they'll use 
				// anyway due to backwards-compatible API reasons. Meow.
				double sensitivity = 1.0;
				try
				{
					sensitivity = base.Sensitivity;
					sensitivity = Math.Max(0.1, sensitivity);
				}
				catch (NotImplementedException notImplementedException)
				{
                    //adding this to the actual known issue: ScanLib will not support the ControlItemFloat.Sensitivity interface method.This engineering issue will be fixed in SAL1.3.
                    SalLogger.LogError(
						$"Known issue: Suppressing exception {notImplementedException.Message}");
				}
				catch (Exception e)
				{
					// Any other failure is wrapped; only the not implemented case is swallowed.
					throw new SALBeamsException("Cannot get sensitivity of the beam spot", e);
				}
				return sensitivity;
			}
		}
	}
	#endregion
}
