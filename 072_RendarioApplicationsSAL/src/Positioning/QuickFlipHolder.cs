using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// Represents a QuickFlip holder mechanism.  This mechanism and its positions can be located in two
  /// different grids.  In the Nova NanoLab the QuickFlip holder can be located in the Horizontal grid while looking
  /// at a horizontally mounted sample or the Vertical grid when looking at a vertically mounted sample.  This holder
  /// can also switch locations between the Left and Right horizontal holder positions as needed when flipping the holder
  /// in the chamber.
  /// </summary>
  internal class QuickFlipHolder : ObjectModelObject, IQuickFlipHolder
  {
    #region Constructor

    public QuickFlipHolder(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
      // Child path names are built by appending to objectName, so objectName must be the holder's
      // full path.
      FlipHorizontal = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>(sessionInfo, objectName + ".FlipHorizontal");
      FlipVertical = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>(sessionInfo, objectName + ".FlipVertical");
    }

    #endregion

    #region IQuickFlipHolder Members

    /// <summary>
    /// Raised whenever a QuickFlip Holder state changes to indicate that a new state has been
    /// detected no how to set a state.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<QuckFlipHolderState>> StateChanged;

    /// <summary>
    /// Returns a QuickFlipMovement object that represents the horizontal flip also know as 
    /// a rotation around the X axis.  For holders that flips in the Y axis, see <see cref="FlipVertical"/>
    /// </summary>
    public IQuickFlipMovement FlipHorizontal {get; private set;}

    /// <summary>
    /// Returns a QuickFlipMovement object that represents the vertical flip also know as 
    /// a rotation around the Y axis.  For holders that flips in the X axis, see <see cref="FlipHorizontal"/>
    /// </summary>
    public IQuickFlipMovement FlipVertical { get; private set; }
    
    /// <summary>
    /// Gets or sets the state of the Quick Flip Holder and moves the holder it.  State can
    /// be presently <see cref="QuckFlipHolderState.Down"/> or
    /// <see cref="QuckFlipHolderState.Up"/> for SGS
    /// or <see cref="QuckFlipHolderState.InUse"/> or <see cref="QuckFlipHolderState.InReserve"/>
    /// for SDB/FIB.  Holder will retract and lower appropriately in a safe manner as needed.
    /// </summary>
    public QuckFlipHolderState State
    { 
        // State is a plain auto-property that starts as InReserve. Setting it moves nothing and
        // raises no StateChanged event.
        get;
        set; 
    } = QuckFlipHolderState.InReserve;
    #endregion
  }
}
