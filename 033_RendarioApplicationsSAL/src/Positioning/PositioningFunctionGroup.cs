/*
 * Extends the base positioning function group with a height probe: it creates the cap probe
 * positioning object once at construction through SalLogger.Create and exposes it read-only as
 * CapProbe.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;

    public class PositioningFunctionGroup : PositioningFunctionGroupBase, IHeightProbe
    {
        private ICapProbePositioning capProbePositioning;

        public PositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            this.capProbePositioning = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName, this);
        }

        public ICapProbePositioning CapProbe => this.capProbePositioning;
    }
}
