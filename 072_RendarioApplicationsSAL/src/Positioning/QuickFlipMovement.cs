using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// Represents a QuickFlip Action for a holder.  The amount of the flip is know instrument wide, and the
  /// holder will safely position itself and begin to flip.  Once the flip is complete, the holder will return
  /// to its last position it was at before the flip.
  /// </summary>
  internal class QuickFlipMovement : ObjectModelAction, IQuickFlipMovement
  {
    #region Constructor

    public QuickFlipMovement(ISessionInformation sessionInfo, string objectName)
        : base(sessionInfo, objectName)
    {
    }
    #endregion
  }
}
