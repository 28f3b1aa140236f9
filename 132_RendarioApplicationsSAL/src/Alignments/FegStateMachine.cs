/*
 * Exposes the object-model object at objectName as IFegStateMachine. Through that interface the
 * state always reads FegState.Unknown, and Changed only adds handlers to, or removes them from,
 * the public changed event field.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.Alignments
{
    /// <seealso cref="IFegStateMachine" />
    /// <seealso cref="ObjectModelObject" />
    class FegStateMachine : ObjectModelObject, IFegStateMachine
    {
        public FegStateMachine(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
            // Reads IsAvailable once during construction and discards the result, so any effect
            // comes from that getter itself.
            bool _ = IsAvailable;
        }

        FegState IFegStateMachine.State
        {
            get { return FegState.Unknown; }
        }

        public event EventHandler<EventArgs<FegState>> changed;
        public event EventHandler<EventArgs<FegState>> Changed
        {
            add { changed += value; }
            remove { changed -= value; }
        }
    }
}
