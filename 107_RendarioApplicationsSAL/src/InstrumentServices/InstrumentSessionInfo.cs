/*
 * Reports a fixed, logged-in session: LoggedIn is true, user name and level are constant strings,
 * and ServiceLoggedIn is false. The three user events store handlers in private delegate fields
 * through explicit accessors, and private On methods build UserDetails and invoke them.
 * ServiceLoginChanged accepts subscriptions without keeping them.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public class InstrumentSessionInfo : IInstrumentSessionInfo
    {
        private readonly bool loggedIn = true;
        private readonly string userName = "supervisor";
        private readonly string userLevel = "Factory";

        /// <summary>
        /// The session argument is not stored, so every value here is the same whatever session is
        /// passed.
        /// </summary>
        public InstrumentSessionInfo(ISessionInformation sessionInfo)
        {
        }
        #region IInstrumentSessionInfo Members

        public bool LoggedIn
        {
            get
            {
                return loggedIn;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
        }

        public string UserLevel
        {
            get
            {
                return userLevel;
            }
        }

        public bool ServiceLoggedIn
        {
            get 
            { 
                return false; 
            }
        }

        /// <summary>
        /// Empty accessors: handlers added here are discarded and never called.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ServiceLoginChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Backing delegate for UserLoggedIn; its public accessors add and remove handlers here,
        /// and OnUserLoggedIn invokes it directly.
        /// </summary>
        event EventHandler<EventArgs<UserDetails>> userLoggedIn;
        public event EventHandler<EventArgs<UserDetails>> UserLoggedIn
        {
            add
            {
                this.userLoggedIn += value;
            }
            remove
            {
                this.userLoggedIn -= value;
            }
        }

        event EventHandler<System.EventArgs> userLoggedOut;
        public event EventHandler<System.EventArgs> UserLoggedOut
        {
            add
            {
                this.userLoggedOut += value;
            }
            remove
            {
                this.userLoggedOut -= value;
            }
        }

        event EventHandler<EventArgs<UserDetails>> userLevelChanged;
        public event EventHandler<EventArgs<UserDetails>> UserLevelChanged
        {
            add
            {
                this.userLevelChanged += value;
            }
            remove
            {
                this.userLevelChanged -= value;
            }
        }

        void OnUserLoggedIn(string userName, string userLevel)
        {
            // With no subscribers, no UserDetails is built and nothing happens.
            if (this.userLoggedIn != null)
            {
                UserDetails details = new UserDetails();
                details.UserName = userName;
                details.UserLevel = userLevel;
                this.userLoggedIn(this, new EventArgs<UserDetails>(details));
            }
        }

        void OnUserLoggedOut()
        {
            if (this.userLoggedOut != null)
            {
                // Carries no data, so handlers learn only that a logout was reported.
                this.userLoggedOut(this, EventArgs.Empty);
            }
        }

        void OnUserLevelChanged(string userLevel)
        {
            if (this.userLevelChanged != null)
            {
                UserDetails details = new UserDetails();
                // Only the level is passed in, so the name is set to a fixed placeholder and
                // handlers cannot get the user name from this event.
                details.UserName = "Not available";
                details.UserLevel = userLevel;
                this.userLevelChanged(this, new EventArgs<UserDetails>(details));

            }
        }



        #endregion
    }
}
