using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// This class represents all of the SAL's quick flip holders and their grid positions.
  /// It is also responsible for representing any positions with instrument as well as the 
  /// conversions of those positions from one grid to the other (in cases where the same holder
  /// is represented in two different quick flip holders.  In the case of the Nova NanoLab there
  /// is only one QuickFlip holder, (the QuickFlip's Lower holder) that is represented in two
  /// grids, (the horizontal and vertical).
  /// </summary>
  internal class QuickFlip : ObjectModelObject, IQuickFlip
  {


    #region Constructor

    public QuickFlip(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
      LeftHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo,
          "Instrument.Options.AutomaticQuickFlip.LeftHolder");
      RightHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>(sessionInfo,
          "Instrument.Options.AutomaticQuickFlip.RightHolder");
      // SingleGridHolder reuses the RightHolder path but is an unavailable placeholder, so it
      // always reports itself as unavailable.
      SingleGridHolder = SalLogger.Create<UnavailableQuickFlipHolder, IQuickFlipHolder>(sessionInfo,
          "Instrument.Options.AutomaticQuickFlip.RightHolder");

      QuickFlipHolderControl = SalLogger.Create<QuickFlipHolderControl, IQuickFlipHolderControl>(sessionInfo,
          "Instrument.Options.AutomaticQuickFlip");

    }

    #endregion Constructor


    #region IQuickFlip Members



    public IQuickFlipHolder LeftHolder { get; private set; }
    public IQuickFlipHolder RightHolder { get; private set; }
    public IQuickFlipHolder SingleGridHolder { get; private set; }

    /// <summary>
    /// Retrieve a specific QuickFlipHolder representation by mapping a passed in ID to
    /// a specific holder known to SAL.
    /// </summary>
    /// <param name="holderId"></param>
    /// <returns></returns>
    public IQuickFlipHolder GetQuickFlipHolder(string holderId)
    {
      // Matching is exact and case-sensitive. Any other id, including null, returns null.
      switch (holderId)
      {
        case "LeftHolder": return LeftHolder;
        case "RightHolder": return RightHolder;
        case "SingleGridHolder": return SingleGridHolder;
      }
      return null;
    }

    /// <summary>
    /// Always yields all three holders, including the unavailable one. Callers must check
    /// IsAvailable on each.
    /// </summary>
    public System.Collections.Generic.IEnumerable<IQuickFlipHolder> GetQuickFlipHolders()
    {
      yield return LeftHolder;
      yield return RightHolder;
      yield return SingleGridHolder;
    }

    public IQuickFlipHolderControl QuickFlipHolderControl { get; }

    public Position ConvertGridPositionToVertical(Position horizontalPosition, BeamType beam, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.HVFWPosition)
    {
      // Callers get NotSupportedException for every input, so check for support before calling.
      throw new NotSupportedException(); //Only in noblenano ACT
    }

    public Position ConvertGridPositionToHorizontal(Position verticalPosition, BeamType beam, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.HVFWPosition)
    {
      throw new NotSupportedException();//Only in noblenano ACT
    }

    #endregion IQuickFlip Members
  }
}
