/*
 * A concrete scan mode that adds nothing to BeamScanModeBase and passes the session and object
 * name straight to it.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
  class BeamScanMode : BeamScanModeBase
  {
    public BeamScanMode(ISessionInformation sessionInfo, string beamScanModeObjectName) : base(sessionInfo, beamScanModeObjectName) { }
  }
}
