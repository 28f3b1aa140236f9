/*
 * Placeholder session info that reports no user: nobody logged in, empty name and level, not
 * available, and no service login. Subscribing to the user login, logout or level events throws
 * NotSupportedException. Unsubscribing from those events does nothing, and both subscribing to and
 * unsubscribing from ServiceLoginChanged do nothing.
 */
using System;
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.InstrumentServices
{
    class InstrumentSessionInfo : ObjectModelObject, IInstrumentSessionInfo
    {
        /// <summary>
        /// Bound to an empty object name; no member here reads the object model.
        /// </summary>
        internal InstrumentSessionInfo(ISessionInformation sessionInfo) : base(sessionInfo, "")
        { }

        #region IUserAccess Members

        public bool LoggedIn
        {
            get { return false; }
        }

        public string UserName
        {
            get { return ""; }
        }

        public string UserLevel
        {
            get { return ""; }
        }

        public override bool IsAvailable
        {
            get { return false; }
        }

        public event System.EventHandler<EventArgs<UserDetails>> UserLoggedIn
        {
            add
            {
                // Callers have to check IsAvailable before subscribing. Removing a handler is a
                // no-op, so unsubscribe paths never throw.
                throw new NotSupportedException();
            }
            remove
            {
            }
        }
        
        public event System.EventHandler<System.EventArgs> UserLoggedOut
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
            }
        }

        public event System.EventHandler<EventArgs<UserDetails>> UserLevelChanged
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
            }
        }

        public bool ServiceLoggedIn
        {
            get { return false; }
        }

        public event System.EventHandler<EventArgs<bool>> ServiceLoginChanged
        {
            // The handler is accepted and discarded, so it is never called.
            add
            {
            }
            remove
            {
            }
        }

        #endregion
    }
}
