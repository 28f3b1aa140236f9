/*
 * Models one quick-flip holder with a horizontal and a vertical flip movement, and a state that
 * notifies listeners whenever it is assigned.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.Positioning
{
  internal class QuickFlipHolder : ObjectModelObject, IQuickFlipHolder, IIsAvailable
  {
    public IQuickFlipMovement FlipHorizontal { get; private set; }
    public IQuickFlipMovement FlipVertical { get; private set; }

    public HolderState currentState;

    private QuckFlipHolderState state = QuckFlipHolderState.Unknown;

    public QuckFlipHolderState State
    {
      get => state;
      // Stores the value and then raises StateChanged on every assignment, even when the value is
      // unchanged; handlers receive the new state.
      set
      {
        state = value;
        StateChanged?.Invoke(this, new EventArgs<QuckFlipHolderState>(State));
      }
    }

    public event System.EventHandler<EventArgs<QuckFlipHolderState>> StateChanged;

    /// <summary>
    /// Each movement is named under this holder's path and is given this holder and the HolderState
    /// it is tied to.
    /// </summary>
    public QuickFlipHolder(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
      FlipHorizontal = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>(sessionInfo, objectName + ".FlipHorizontal", this, HolderState.Horizontal);
      FlipVertical = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>(sessionInfo, objectName + ".FlipVertical", this, HolderState.Vertical);
    }
  }
}
