/*
 * Wraps a float control item for the beam spot. It marks the item available only when its
 * object-model name contains "ElectronBeam", and it guards the sensitivity getter so that one
 * known exception type falls back to a default.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class BeamSpot : ObjectModelControlItemFloat, IBeamSpot
    {
        public BeamSpot(ISessionInformation sessionInfo, string beamSpotObjectModelName) : base(sessionInfo, beamSpotObjectModelName)
        {
            // BeamSpot is only available on the electron beam
            if (beamSpotObjectModelName.Contains(@"ElectronBeam"))
            {
                this.isAvailable = true;
            }
            else
            {
                this.isAvailable = false;
            }
        }

        public override double Sensitivity
        {
            get
            {
                // Defensive programming to protect the Sensitivity getter from exceptions. 
                double sensitivity = 1.0;
                try
                {
                    sensitivity = base.Sensitivity;
                    // Clamps the base value to at least 0.1: a base sensitivity of 0.05 or a
                    // negative one becomes 0.1, while 2.5 passes through unchanged.
                    sensitivity = Math.Max(0.1, sensitivity);
                }
                catch (NotImplementedException notImplementedException)
                {
                    // A NotImplementedException from the base is logged and swallowed, leaving the
                    // initial 1.0 as the result; any other exception is rethrown as
                    // SALBeamsException with the original as inner exception.
                    SalLogger.LogError(string.Format("Known issue: Suppressing exception {0}", notImplementedException.Message));
                }
                catch (Exception exception)
                {
                    throw new SALBeamsException("Cannot get sensitivity of the beam spot", exception);
                }
                
                return sensitivity;
            }
        }
    }
}
