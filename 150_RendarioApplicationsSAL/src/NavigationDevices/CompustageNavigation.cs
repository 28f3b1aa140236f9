/*
 * Stands in for a compustage on XT microscopes, where no such device exists: Type reports
 * Compustage and IsAvailable is always false. The constructor ignores its session and name
 * arguments and keeps no state, and the remaining members raise NotImplementedException. Callers
 * are expected to test IsAvailable before using anything else.
 */
namespace Rendario.Applications.SAL.NavigationDevices
{
  using Rendario.Applications.SAL.Infrastructure;
  using System;


  public class CompustageNavigation : ICompustageNavigation
  {
    #region Constructor

    /// <summary>
    /// Arguments are accepted to match the construction signature of the other navigation devices
    /// and are not stored.
    /// </summary>
    public CompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
    {
      // not available on XT microscopes
    }

    #endregion

    #region Methods

    #region ICompustageNavigation

    public bool IsLinked
    {
      get { throw new NotImplementedException(); }
    }

    #endregion

    #region INavigation

    public NavigationDevice Type
    {
      // Returns its device type even though the device is unavailable, so callers can still
      // identify the instance.
      get { return NavigationDevice.Compustage; }
    }

    public bool IsAvailable
    {
      // Compustage is not available for XT microscopes
      get { return false; }
    }

    public StageAxisMask SupportedAxes
    {
      get { throw new NotImplementedException(); }
    }

    public event EventHandler Moved;

    public event EventHandler MoveCompleted;
    #endregion

    #endregion

    #region Methods

    #region INavigation

    public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
    {
      throw new NotImplementedException();
    }

    public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Declared with the compustage strategy type, not the bulk stage one.
    /// </summary>
    public CompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
    {
      throw new NotImplementedException();
    }

    public Limits<Position> GetLimitsForPosition(NavigationPosition position)
    {
      throw new NotImplementedException();
    }

    public Position GetPosition(NavigationSystem system)
    {
      throw new NotImplementedException();
    }

    public void LinkZToElectronWorkingDistance()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Like every operation here, this raises NotImplementedException, so IsAvailable must be
    /// checked first.
    /// </summary>
    public void Move(NavigationPosition position, NavigationStrategy parameters)
    {
      throw new NotImplementedException();
    }

    public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
    {
      throw new NotImplementedException();
    }

    public void Stop()
    {
      throw new NotImplementedException();
    }
    #endregion

    #region ICompustageNavigation

    public void SetLockAxes(StageAxisMask mask)
    {
      throw new NotImplementedException();
    }

    public StageAxisMask GetLockAxes()
    {
      throw new NotImplementedException();
    }
    #endregion

    #region IBulkStageNavigation

    public StageAxisMask GetHomedAxes()
    {
      throw new NotImplementedException();
    }

    public StageAxisMask GetHomeableAxes()
    {
      throw new NotImplementedException();
    }

    public void HomeAxes(StageAxisMask mask)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Raises NotImplementedException rather than returning false, unlike the bulk stage version.
    /// </summary>
    public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
    {
      throw new NotImplementedException();
    }

    #endregion

    #endregion
  }
}
