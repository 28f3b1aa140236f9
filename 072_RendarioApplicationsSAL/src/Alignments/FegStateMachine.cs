using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using RendarioXTInst = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to read the FEG state machine.</summary>
    /// <remarks>This implementation of IState is based on an object in a Rendario.XT.Common.gen.IInterfaceList which is accessable as an single float copper control item.</remarks>
    internal class FegStateMachine : ObjectModelObject, IFegStateMachine
    {
        #region Additional members and methods
        #region Construction/destruction

        /// <summary>Provides the ability to read the FEG state machine.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The name of the ObjectModel object.</param>
        public FegStateMachine(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {
            // Reading IsAvailable in the constructor checks the object once at creation. The
            // result is discarded.
            bool available = IsAvailable;
        }
        #endregion

        #endregion

        #region Methods
        #region Explicit interface implementation
        #region Inherited from IState
        /// <summary>
        /// The state is always reported as Unknown, because nothing here reads the state machine.
        /// </summary>
        FegState IFegStateMachine.State { get { return FegState.Unknown; } }
        #endregion

        #region Inherited from N/A
        /// <summary>
        /// Nothing in this class raises the event, so subscribers are only stored.
        /// </summary>
        public event EventHandler<EventArgs<FegState>> changed;

        public event EventHandler<EventArgs<FegState>> Changed { add { changed += value; } remove { changed -= value; } }
        #endregion
        #endregion
        #endregion
    }
}
