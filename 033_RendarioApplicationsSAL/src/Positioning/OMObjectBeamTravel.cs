/*
 * Reports and changes which beam the stage sits under through the server's ISightPosition
 * interface, overriding the unsupported defaults of OMObjectBeamTravelBase. SightPositionHelper
 * converts server sight positions to SAL beam types and picks the platform sight position for a
 * requested beam.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
using Microsoft.Win32;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    internal class OMObjectBeamTravel : OMObjectBeamTravelBase
    {
        protected const string FullBeamTravelObjectModelName = "Instrument.Positioning.SightPosition";

        /// <summary>
        /// Converts the server's new sight position to a SAL beam type and raises SightBeamChanged
        /// through the base class.
        /// </summary>
        void sp_OnSightPositionPositionChanged(enSightPosition beamType)
        {
            var e1 = new SalSightBeamChangedEventArgs()
            {
                BeamType = SightPositionHelper.GetSALBeamType(beamType)
            };
            OnStageMovedToUnderBeam(e1);
        }

        public override BeamType StageIsUnderWhichBeam()
        {
            System.Console.WriteLine("Entering Under Which Beam");
            if(OMObject == null)
            {
                System.Console.WriteLine("Object is null");
            }
            return SightPositionHelper.GetSALBeamType(((ISightPosition)OMObject).CurrentSightPosition);
        }

        public override void MoveStageToUnderBeam(BeamType beam)
        {
            ISightPosition sp = (ISightPosition)OMObject;
            enSightPosition currentSightPos = sp.CurrentSightPosition;
            enSightPosition platformSightPos = SightPositionHelper.GetPlatformSightPosition(sp, beam);

            // Comparing with the current sight position first avoids issuing a move to where the
            // stage already is.
            if (currentSightPos == platformSightPos)
            {
                // Stage is already there, nothing to do here
                return;
            }
            else
            {
                sp.MoveToSightPosition(platformSightPos);
            }
        }
    }
}
