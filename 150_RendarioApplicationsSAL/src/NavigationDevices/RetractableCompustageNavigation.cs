/*
 * Stands in for a retractable compustage on XT microscopes: Type reports RetractableCompustage and
 * IsAvailable is always false. Nothing passed to the constructor is kept, and all other members,
 * including IsLinked and SupportedAxes, raise NotImplementedException. Callers have to check
 * IsAvailable before touching anything else.
 */
namespace Rendario.Applications.SAL.NavigationDevices
{
  using Rendario.Applications.SAL.Infrastructure;
  using System;

  public class RetractableCompustageNavigation : IRetractableCompustageNavigation
  {
    #region constructor

    /// <summary>
    /// Session and name are accepted only so construction matches the other navigation devices;
    /// nothing is stored.
    /// </summary>
    public RetractableCompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
    {
      // not available for XT microscopes
    }

    #endregion

    #region INavigation
    public bool IsLinked
    {
      get { throw new NotImplementedException(); }
    }

    public NavigationDevice Type
    {
      // Stays readable so an unavailable instance can still be told apart from the other
      // navigation devices.
      get { return NavigationDevice.RetractableCompustage; }
    }

    public bool IsAvailable
    {
      // Retractable Compustage is not available for XT microscopes
      get { return false; }
    }

    public StageAxisMask SupportedAxes
    {
      get { throw new NotImplementedException(); }
    }

    public event EventHandler Moved;
    public event EventHandler MoveCompleted;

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
    /// Typed with the retractable compustage strategy, distinct from the compustage and bulk stage
    /// strategies.
    /// </summary>
    public RetractableCompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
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
    /// Throws instead of answering false, so it cannot serve as an availability probe; use
    /// IsAvailable.
    /// </summary>
    public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
    {
      throw new NotImplementedException();
    }

    #endregion

    #endregion
  }
}
