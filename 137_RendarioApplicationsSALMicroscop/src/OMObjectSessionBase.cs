/*
 * Keeps session state for offline use: any login is accepted, only the user name is remembered,
 * and the session always reports itself connected. The lock and session methods do nothing here
 * and are virtual so that OMObjectSession can add lock counting.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Microscope
{
    internal abstract class OMObjectSessionBase
    {
        protected string username = string.Empty;
        protected string clientApplication = string.Empty;

        protected OMObjectSessionBase(string sessionObjectName)
        {
        }

        /// <summary>
        /// The password is neither checked nor stored; only the user name is kept, for
        /// GetCurrentSession.
        /// </summary>
        public void Login(string userName, string password)
        {
            username = userName;
        }

        public void LogOut()
        {
        }

        public void GetCurrentSession(ref string username, ref string role)
        {
            // Before any login, or after a login with an empty name, the user name reads as
            // "Factory"; the role is "Factory" in every case.
            username = string.IsNullOrEmpty(this.username) ? "Factory" : this.username;
            role = "Factory";
        }

        public void SetClientAppName(string appname)
        {
        }

        public bool IsConnected()
        {
            return true;
        }


        public virtual void LockSession()
        {
            //Server connected to Offline
        }

        public virtual void UnlockSession()
        {
            //Server connected to Offline
        }

        public virtual void StartSession()
        {
            //Server connected to Offline
        }

        public virtual void StopSession()
        {
            //Server connected to Offline
        }
    }
}
