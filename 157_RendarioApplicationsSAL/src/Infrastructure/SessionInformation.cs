/*
 * Holds the connection details of one session (server address, user name, encrypted password)
 * together with the object-model and view-server objects. All values are set once in the
 * constructor and exposed through read-only properties, so a session object does not change after
 * creation.
 */
using Rendario.XT.Common.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class SessionInformation : ISessionInformation
    {
        private string serverAddress;
        private string userName;
        private string encryptedPassword;
        private Rendario.XT.Common.gen.RendarioObjectmodelObject objectModel;
        private Rendario.XT.ViewServer.gen.ViewServer viewServer;

        /// <summary>
        /// Stores the arguments as given, without checks, so null values are kept and returned by
        /// the matching properties.
        /// </summary>
        public SessionInformation(string serverAddress, string userName, string encryptedPassword, RendarioObjectmodelObject objectModel, Rendario.XT.ViewServer.gen.ViewServer viewServer)
        {
            this.serverAddress = serverAddress;
            this.userName = userName;
            this.encryptedPassword = encryptedPassword;
            this.objectModel = objectModel;
            this.viewServer = viewServer;
        }

        public string ServerAddress
        {
            get { return this.serverAddress; }
        }

        public string UserName
        {
            get { return this.userName; }
        }

        public string EncryptedPassword
        {
            get { return this.encryptedPassword; }
        }

        /// <summary>
        /// Root object-model object of the session, which the object-model wrappers receive through
        /// ISessionInformation.
        /// </summary>
        public Rendario.XT.Common.gen.RendarioObjectmodelObject ObjectModel
        {
            get { return this.objectModel; }
        }

        public Rendario.XT.ViewServer.gen.ViewServer ViewServer
        {
            get { return this.viewServer; }
        }
    }
}
