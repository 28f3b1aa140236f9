using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Function group Positioning.
    /// </summary>
    public class PositioningFunctionGroup : PositioningFunctionGroupBase, IHeightProbe
    {
        private ICapProbePositioning capProbePositioning;

        /// <summary>
        /// Public constructor for the function group.
        /// </summary>
        /// <param name="configuration">.</param>
        /// <param name="sessionInfo"></param>
		public PositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
        {
            // The cap probe object is built once here and shared through CapProbe; it is created
            // through SalLogger with this function group passed in, under the positioning object
            // model name.
            capProbePositioning = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName, this);
        }

        /// <summary>
        /// Returns the instance made in the constructor, so every caller sees the same cap probe
        /// object.
        /// </summary>
        public ICapProbePositioning CapProbe => capProbePositioning;
    }
}
