/*
 * Extends the positioning group with a cap probe object. The probe is created after the base
 * constructor has built all stage objects, and is given this group and the shared positioning
 * path.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  public class PositioningFunctionGroupCapProbe : PositioningFunctionGroup, IHeightProbe
  {
    #region fields

    private readonly ICapProbePositioning capProbe;

    #endregion

    public PositioningFunctionGroupCapProbe(ISALConfiguration configuration, ISessionInformation sessionInfo)
      : base(configuration, sessionInfo)
    {
      capProbe = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName, this);
    }

    public ICapProbePositioning CapProbe
    {
      get => capProbe;
    }
  }
}
