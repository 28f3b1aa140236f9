using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// Holder control that always reports itself as unavailable. FlipHolders always throws.
  /// </summary>
  public class QuickFlipHolderControl : ObjectModelObject, IQuickFlipHolderControl
  {
    #region Constructors
    public QuickFlipHolderControl(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    #endregion

    #region Overrides

    /// <summary>
    /// For this command the XT SAL Implementation is not supported.
    /// </summary>
    public override bool IsAvailable => false;
    #endregion

    #region IQuickFlipHolderControl Members
    /// <summary>
    /// SAL does not implement this function since the OM does not support executing this command for any holder without a
    /// specific parameter for that holder.
    /// </summary>
    /// <param name="targetStates"></param>
    public void FlipHolders(IEnumerable<IQuickFlipHolderTargetState> targetStates)
    { 
      // Thrown for every input, including an empty sequence.
      throw new NotSupportedException();
    }
    #endregion
  }
}
