using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Quick flip holder that is never available - is used when actual quick flip holder is not available for some reason.
    /// </summary>
    internal class UnavailableQuickFlipHolder : ObjectModelObject, IQuickFlipHolder
    {
        #region IQuickFlipHolder

        #region State
        
        /// <summary>
        /// Represents holder always in Default position
        /// </summary>
        public QuckFlipHolderState State
        {
            // State always reads Default; setting it always throws NotSupportedException.
            get { return QuckFlipHolderState.Default; }
            set { throw new System.NotSupportedException("Holder is not available, can't set its state."); }
        }
        #endregion

        #region StateChanged

        /// <summary>
        /// Event used to exchange the changing state of the quikflip holder
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<QuckFlipHolderState>> StateChanged;
        #endregion

        #region FlipHorizontal

        /// <summary>
        /// Objekt Flip the quickflip holder horizontal
        /// </summary>
        public IQuickFlipMovement FlipHorizontal { get; private set; }
        #endregion

        #region FlipVertical

        /// <summary>
        /// Objekt Flip the quickflip holder vertical
        /// </summary>
        public IQuickFlipMovement FlipVertical { get; private set; }
        #endregion

        #endregion

        #region Constructor
        public UnavailableQuickFlipHolder(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        #endregion

        /// <summary>
        /// Overrides the base so this holder is never available, whatever its object-model path.
        /// </summary>
        public override bool IsAvailable
        {
            get { return false; }
        }
    }
}
