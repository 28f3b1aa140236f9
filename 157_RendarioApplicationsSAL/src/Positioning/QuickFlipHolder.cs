/*
 * Two holder implementations share IQuickFlipHolder. The unavailable one has its state fixed at
 * Locked, which cannot be set. The working one keeps its state as a plain in-memory property that
 * starts at NotLocked, and it creates horizontal and vertical flip actions under its own object
 * name. QuickFlipMovement is an object-model action with no added behaviour.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    internal class UnavailableQuickFlipHolder : ObjectModelObject, IQuickFlipHolder
    {
        public event EventHandler<EventArgs<QuckFlipHolderState>> StateChanged;

        public IQuickFlipMovement FlipHorizontal { get; private set; }

        public IQuickFlipMovement FlipVertical { get; private set; }

        public QuckFlipHolderState State
        {
            get => QuckFlipHolderState.Locked;
            // Setting the state always throws, so callers should check IsAvailable, which is false
            // here.
            set => throw new NotSupportedException( "Holder is not available, can't set its state." );
        }
        public UnavailableQuickFlipHolder( ISessionInformation sessionInfo, string objectName ) : base( sessionInfo, objectName ) { }
        public override bool IsAvailable => false;
    }

    internal class QuickFlipMovement : ObjectModelAction, IQuickFlipMovement
    {
        public QuickFlipMovement( ISessionInformation sessionInfo, string objectName ) : base( sessionInfo, objectName )
        {
        }
    }
    internal class QuickFlipHolder : ObjectModelObject, IQuickFlipHolder
    {
        public event EventHandler<EventArgs<QuckFlipHolderState>> StateChanged;

        public IQuickFlipMovement FlipHorizontal { get; private set; }

        public IQuickFlipMovement FlipVertical { get; private set; }

        /// <summary>
        /// Setting State only stores the value; it neither raises StateChanged nor writes to the
        /// object model.
        /// </summary>
        public QuckFlipHolderState State { get; set; } = QuckFlipHolderState.NotLocked;

        public QuickFlipHolder( ISessionInformation sessionInfo, string objectName ) : base( sessionInfo, objectName )
        {
            // Child paths are the holder's object name plus .FlipHorizontal or .FlipVertical.
            FlipHorizontal = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>( sessionInfo, objectName + ".FlipHorizontal" );
            FlipVertical = SalLogger.Create<QuickFlipMovement, IQuickFlipMovement>( sessionInfo, objectName + ".FlipVertical" );
        }
    }
}
