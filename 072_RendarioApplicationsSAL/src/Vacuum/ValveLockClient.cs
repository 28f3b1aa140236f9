/*
 * Gets and sets the load-lock access client of a platform object through its ILoadlockAccess
 * interface, cast once at construction.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class ValveLockClient : ObjectModelObject, IValveLockClient
    {
        #region Private Fields
        private readonly ILoadlockAccess omLoadLockAccess;
        #endregion

        #region Public Constructors
        public ValveLockClient(ISessionInformation sessionInfo, string objectName) : base(sessionInfo,objectName)
        {
            // The explicit cast throws InvalidCastException when a non-null object does not
            // implement ILoadlockAccess. A null object passes here and fails on first use instead.
            this.omLoadLockAccess = (ILoadlockAccess) this.OMObject;
        }
        #endregion

        #region IValveLockClient Members

        /// <summary>
        /// Gets the active client.
        /// </summary>
        /// <value>The active client.</value>
        public LoadlockAccessClient LockClient
        {
            get
            {
                // GetClient assigns the out parameter, so this initial value is always replaced.
                // Each read queries the platform again.
                LoadlockAccessClient client = new LoadlockAccessClient();
                this.omLoadLockAccess.GetClient(out client);
                return client;
            }
            set
            {
                this.omLoadLockAccess.SetClient(value);
            }
        }
        #endregion
    }
}
