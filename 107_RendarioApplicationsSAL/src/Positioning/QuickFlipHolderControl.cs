namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Implements control of the Quickflip Transfer holders. This class not supported on All Tools
    /// </summary>
    public class QuickFlipHolderControl : ObjectModelObject, IQuickFlipHolderControl
    {
        public QuickFlipHolderControl(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        public override bool IsAvailable { get { return false; } }

        public void FlipHolders(IEnumerable<IQuickFlipHolderTargetState> targetStates)
        {
            throw new NotImplementedException();
        }
    }
}
