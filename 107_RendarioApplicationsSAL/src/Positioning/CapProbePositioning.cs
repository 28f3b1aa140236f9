// ReSharper disable ReplaceWithSingleAssignment.True
namespace Rendario.Applications.SAL.Positioning
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common;
    using Rendario.Common.Quantities;
    using Rendario.Common.Types;

    /// <summary>
    /// Used for off-line testing to simulate no cap probe
    /// </summary>
    public class CapProbePositioning : ICapProbePositioning
    {
        private const string CapProbeMovesEnabledObjectModelName = "Options.PosCapProbeMovesEnabled";

        private const string CapProbeCapProbeOffsetXObjectModelName = "Instrument.Options.CapProbe.CapProbeOffsetX";

        private const string CapProbeCapProbeOffsetYObjectModelName = "Instrument.Options.CapProbe.CapProbeOffsetY";

        private const string CapProbeCloseWDModeIsActiveObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.IsActive";

        private const string CapProbeTypeIDObjectModelName = "Instrument.Options.CapProbe.CapProbeTypeID";

        /// <summary>
        /// Determines if this service is available.
        /// </summary>
        /// <remarks>
        /// Some services may not be available depending on configuration of the system or other prerequisites.
        /// </remarks>
        public bool IsAvailable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the service can be controlled by this client.
        /// </summary>
        /// <remarks>
        /// Some services may be available but not be controllable because another client has control over the service.
        /// </remarks>
        public bool IsControllable { get; private set; }

        /// <summary>
        /// Notifies if changes to controllability occurs
        /// </summary>
        public event EventHandler<EventArgs<bool>> ControllableChanged;

        public  void MoveToTrain()
        {
        }

        public  void ActivateCloseWDMode()
        {
        }

        public  void DeactivateCloseWDMode()
        {
        }

        public Angle CapProbeRequiredStageTiltMinRange { get; private set; }

        public Angle CapProbeRequiredStageTiltMaxRange { get; private set; }

        public ICapProbeMovesEnabled MovesEnabled { get; private set; }

        public ICapProbeCapProbeOffsetX CapProbeOffsetX { get; private set; }

        public ICapProbeCapProbeOffsetY CapProbeOffsetY { get; private set; }

        public ICapProbeTypeID CapProbeTypeID { get; }

        public ICloseWDModeIsActive CloseWDModeIsActive { get; }

        /// <summary>
        /// The object-model names are built but not read here; every option reports available and
        /// controllable.
        /// </summary>
        public CapProbePositioning(ISessionInformation sessionInfo, string positioningObjectModelObjectName, IPosition position)
        {
            // Only the moves-enabled name is prefixed with the positioning object name; the offset
            // and type ID names are used as given.
            var movesEnabledObjectModelName = $"{positioningObjectModelObjectName}.{CapProbeMovesEnabledObjectModelName}";

            this.IsAvailable = true;
            this.IsControllable = true;

            // Tilt range is set to ±359 degrees.
            this.CapProbeRequiredStageTiltMinRange = new Angle(
                value: -359,
                AngleUnit.Degree);
            this.CapProbeRequiredStageTiltMaxRange = new Angle(
                value: +359,
                AngleUnit.Degree);

            this.MovesEnabled = new CapProbeMovesEnabled(sessionInfo, movesEnabledObjectModelName);
            // Subscribers cannot exist yet inside the constructor, so this event is not raised in
            // practice.
            if (this.ControllableChanged != null)
            {
                this.ControllableChanged(this, new EventArgs<bool>(true));
            }

            this.CapProbeOffsetX = new CapProbeCapProbeOffsetX(sessionInfo, CapProbeCapProbeOffsetXObjectModelName);
            this.CapProbeOffsetY = new CapProbeCapProbeOffsetY(sessionInfo, CapProbeCapProbeOffsetYObjectModelName);
            this.CapProbeTypeID = new CapProbeTypeID(sessionInfo, CapProbeTypeIDObjectModelName);
            this.CloseWDModeIsActive = new CloseWDModeIsActive(sessionInfo, CapProbeCloseWDModeIsActiveObjectModeName);
        }
    }
}
