/*
 * Holder control that always reports itself unavailable; FlipHolders throws NotSupportedException,
 * so callers should check IsAvailable before flipping.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    public class QuickFlipHolderControl : ObjectModelObject, IQuickFlipHolderControl
    {
        public QuickFlipHolderControl( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }

        public override bool IsAvailable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The target states are never read, so even an empty or null sequence throws.
        /// </summary>
        public void FlipHolders( IEnumerable<IQuickFlipHolderTargetState> targetStates )
        {
            throw new NotSupportedException();
        }
    }
}
