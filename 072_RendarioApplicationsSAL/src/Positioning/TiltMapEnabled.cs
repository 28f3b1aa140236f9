/*
 * Two boolean object-model parameters, for the tilt map and the Z-tilt safety map; only the
 * tilt-map parameter adds behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class TiltMapEnabled : ObjectModelParameterBoolean, ITiltMapEnabled
  {
    public TiltMapEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

    /// <summary>
    /// Refreshes by writing false and then true, so the map ends up enabled even if it was off
    /// before. Reversing the order would leave it disabled.
    /// </summary>
    public void RefreshTiltMap()
    {
      ActualValue = false;
      ActualValue = true;
    }
  }
  internal class ZTiltSafetyMapEnabled : ObjectModelParameterBoolean, IZTiltSafetyMapEnabled
  {
    public ZTiltSafetyMapEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
