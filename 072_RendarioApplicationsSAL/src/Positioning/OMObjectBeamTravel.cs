using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Object model wrapper of Beam Travel object representing it to the SAL.
    /// </summary>
    internal partial class OMObjectBeamTravel : OMObjectBeamTravelBase
    {
        /// <summary>
        /// Beam Travel Object Model name.
        /// </summary>
        protected const string FullBeamTravelObjectModelName = "Instrument.Positioning.BeamTravel";

        /// <summary>
        /// Maps the platform beam type to the SAL beam type and forwards it to SightBeamChanged
        /// subscribers.
        /// </summary>
        void bt_OnBeamTravelSightBeamChanged(enDBBeamType beamType)
        {
            SalSightBeamChangedEventArgs args = new SalSightBeamChangedEventArgs();
            args.BeamType = BeamTypeHelper.GetSALBeamType(beamType);
            OnStageMovedToUnderBeam(args);
        }

        /// <summary>
        /// Get the current requested sight beam, <see cref="Rendario.Common.Metadata.BeamType"/>.
        /// </summary>
        public override Common.Metadata.BeamType StageIsUnderWhichBeam()
        {
            return BeamTypeHelper.GetSALBeamType(((Rendario.XT.Instrument.gen.IBeamTravel)OMObject).SightBeam);
        }

        /// <summary>
        /// Moves the Stage holder from one sight beam to another.
        /// </summary>
        public override void MoveStageToUnderBeam(Common.Metadata.BeamType beam)
        {
            Rendario.XT.Instrument.gen.IBeamTravel bt = (Rendario.XT.Instrument.gen.IBeamTravel)OMObject;
            enDBBeamType currentSightBeam = bt.SightBeam;

            // The comparison runs on platform beam types, so the SAL beam is mapped before it is
            // checked.
            enDBBeamType serverBeamType = BeamTypeHelper.GetPlatformBeamType(beam);

            //if the platform is already reporting the BeamTravel object represents the beam you want to move to
            //Then skip the beam movement command and return.
            if (currentSightBeam == serverBeamType)
            {
                // Asking for the beam the holder is already under does nothing and raises no
                // error.
                return;
            }
            try
            {
                bt.Move(currentSightBeam, serverBeamType);

                // The wait blocks the calling thread for up to five minutes, given to the server
                // as 300000 ms.
                TimeSpan waitTime = TimeSpan.FromMinutes(5);
                bt.WaitForState(enBeamTravelState.Ready, (int)waitTime.TotalMilliseconds);
            }
            // Well Done! Now you can catch a ComException where the Move() or WaitForState() methods throw one.
            catch (Exception e)
            {
                // Any failure from Move or WaitForState, COM or not, comes back as a
                // SALPositioningException that names both sight beams.
                throw new SALPositioningException(string.Format("Error occured while attempting to move from sight position {0}:{1} to sight position {2}:{3}",
                                                                currentSightBeam.GetType(), currentSightBeam, serverBeamType.GetType(), serverBeamType), e);
            }
        }
    }
}
