using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
  /// <summary>
  /// Inherits the scan mode object, yet reads and writes Mode through a second instance bound to
  /// the same object name.
  /// </summary>
  class BeamScanModeBase : OMObjectBeamScanMode, IScanMode, IIsAvailable
  {
    private readonly OMObjectBeamScanMode beamScanModeObject;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sessionInfo">Session info</param>
    /// <param name="beamScanModeObjectName">Name of object describing the scan mode settings</param>
    public BeamScanModeBase(ISessionInformation sessionInfo, string beamScanModeObjectName)
      : base(sessionInfo, beamScanModeObjectName)
    {
      beamScanModeObject = new OMObjectBeamScanMode(sessionInfo, beamScanModeObjectName);
    }

    /// <summary>
    /// Get or set the value (as enum)
    /// </summary>
    public ScanMode Mode
    {
      get
      {
        return beamScanModeObject.ActualValue;
      }
      set
      {
        beamScanModeObject.TargetValue = value;
      }
    }
  }
}
