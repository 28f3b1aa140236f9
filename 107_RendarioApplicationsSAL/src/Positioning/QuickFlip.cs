/*
 * Represents the automatic quick-flip option. It creates two flip holders, an unavailable
 * single-grid holder and a holder control under fixed object model paths. Callers can fetch a
 * holder by name or enumerate all three. Conversions of grid positions between horizontal and
 * vertical return the given position unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Positioning
{
  internal class QuickFlip : ObjectModelObject, IQuickFlip, IIsAvailable
  {
    public IQuickFlipHolder LeftHolder { get; private set; }
    public IQuickFlipHolder RightHolder { get; private set; }
    public IQuickFlipHolder SingleGridHolder { get; private set; }

    /// <summary>
    /// Returns the same instance it was passed, whatever beam or coordinate system is given; the
    /// horizontal conversion below does the same.
    /// </summary>
    public Position ConvertGridPositionToVertical(Position horizontalPosition, BeamType beam, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.QuickFlip)
    {
      return horizontalPosition;
    }

    public Position ConvertGridPositionToHorizontal(Position verticalPosition, BeamType beam, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.QuickFlip)
    {
      return verticalPosition;
    }

    /// <summary>
    /// Case-sensitive match against the three property names; any other id, including null, returns
    /// null.
    /// </summary>
    public IQuickFlipHolder GetQuickFlipHolder(string holderId)
    {
      switch (holderId)
      {
        case "LeftHolder":
          return LeftHolder;
        case "RightHolder":
          return RightHolder;
        case "SingleGridHolder":
          return SingleGridHolder;
        default:
          return null;
      }
    }

    /// <summary>
    /// Iterator that yields the left, right and single-grid holders in that order, reading each
    /// property only when enumeration reaches it.
    /// </summary>
    public IEnumerable<IQuickFlipHolder> GetQuickFlipHolders()
    {
      yield return LeftHolder;
      yield return RightHolder;
      yield return SingleGridHolder;
    }

    public IQuickFlipHolderControl QuickFlipHolderControl { get; }

    /// <summary>
    /// The children use fixed paths rather than objectName; the single-grid holder and the holder
    /// control share the option's own path.
    /// </summary>
    public QuickFlip(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
      LeftHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.LeftHolder");
      RightHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder");
      SingleGridHolder = SalLogger.Create<UnavailableQuickFlipHolder, IQuickFlipHolder>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
      QuickFlipHolderControl = SalLogger.Create<QuickFlipHolderControl, IQuickFlipHolderControl>(sessionInfo, "Instrument.Options.AutomaticQuickFlip");
    }
  }
}
