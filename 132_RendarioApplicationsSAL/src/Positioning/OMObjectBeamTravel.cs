namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Metadata;

    /// <summary>
    /// Beam travel for the fixed object model path Instrument.Positioning.BeamTravel.
    /// </summary>
    internal class OMObjectBeamTravel : OMObjectBeamTravelBase
    {
        /// <summary>
        /// The full BeamTravel object model name.
        /// </summary>
        protected const string FullBeamTravelObjectModelName = "Instrument.Positioning.BeamTravel";

        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectBeamTravel" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        public OMObjectBeamTravel(ISessionInformation sessionInfo)
            : base(sessionInfo, FullBeamTravelObjectModelName)
        {
        }

        /// <summary>
        /// Returns the beam which is currently used on the sight position. Calls the object model.
        /// </summary>
        /// <returns>The beam which is currently on the sight position.</returns>
        public override BeamType StageIsUnderWhichBeam()
        {
            return BeamTypeHelper.GetSALBeamType(((xTInstrument.IBeamTravel)this.OMObject).SightBeam);
        }

        /// <summary>
        /// Moves the stage under the beam. Calls the object model.
        /// </summary>
        /// <param name="beam">Type of the beam to be used</param>
        public override void MoveStageToUnderBeam(BeamType beam)
        {
            xTInstrument.IBeamTravel omObject = (xTInstrument.IBeamTravel)this.OMObject;
            xTInstrument.enDBBeamType currentSightBeam = omObject.SightBeam;

            var newSightBeam = BeamTypeHelper.GetPlatformBeamType(beam);
            // Moving to the beam that is already at the sight position is a no-op and issues no
            // command.
            if (currentSightBeam == newSightBeam)
            {
                return;
            }

            try
            {
                omObject.Move(currentSightBeam, newSightBeam);
                // Blocks for up to 5 minutes (300000 ms) until the travel reports the in-position
                // state.
                omObject.WaitForState(xTInstrument.enBeamTravelState.enBeamTravel_InPosition, (int)TimeSpan.FromMinutes(5).TotalMilliseconds);
            }
            catch (Exception ex)
            {
                // Any failure, including a timeout, is wrapped with the source and target beams in
                // the message.
                throw new SALPositioningException(string.Format("Error occured while attempting to move from sight position {0}:{1} to sight position {2}:{3}", currentSightBeam.GetType(), currentSightBeam, newSightBeam.GetType(), newSightBeam), ex);
            }
        }
    }
}
