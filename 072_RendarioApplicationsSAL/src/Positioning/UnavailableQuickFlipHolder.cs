using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// A placeholder for the second Quickflip holder in single grid system (Spire mk2 and Quanta Dx)
    /// </summary>
    internal class UnavailableQuickFlipHolder : ObjectModelObject, IQuickFlipHolder
    {
        public override bool IsAvailable
        {
            get { return false; }
        }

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
        public IQuickFlipMovement FlipVertical {get; private set;}

        /// <summary>
        /// Gets or sets the state of the Quick Flip Holder and moves the holder it.  State can
        /// be presently <see cref="QuckFlipHolderState.Down"/> or
        /// <see cref="QuckFlipHolderState.Up"/>.  Holder will retract and lower appropriately
        /// in a safe manner as needed.
        /// </summary>
        public QuckFlipHolderState State
        {
            get
            {
                // Down is reported only as a fixed answer, because the holder does not exist.
                return QuckFlipHolderState.Down; // holder is not available
            }
            set
            {
                // Any attempt to set the state fails, whatever the requested value.
                throw new System.NotSupportedException("Holder is not available, can't set its state.");
            }
        }

        public UnavailableQuickFlipHolder(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
