/*
 * Holds the connection details and object-model handles of one session as fixed values, set once
 * in the constructor and exposed only through read-only properties.
 */
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class SessionInformation : ISessionInformation
    {
        private string serverAddress;

        private string userName;

        /// <summary>
        /// Stored and returned exactly as passed in; nothing in this class decrypts it.
        /// </summary>
        private string encryptedPassword;

        private RendarioObjectmodelObject objectModel;

        private Rendario.XT.ViewServer.gen.ViewServer viewServer;


        /// <summary>
        /// No argument is checked, so a null value is stored and later returned as null.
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
            get
            {
                return this.serverAddress;
            }
        }

        public string UserName
        {
            get
            {
                return this.userName;
            }
        }

        public string EncryptedPassword
        {
            get
            {
                return this.encryptedPassword;
            }
        }

        /// <summary>
        /// Returns the same object-model instance that the session was built with, to every caller.
        /// </summary>
        public RendarioObjectmodelObject ObjectModel
        {
            get
            {
                return this.objectModel;
            }
        }

        public Rendario.XT.ViewServer.gen.ViewServer ViewServer
        {
            get
            {
                return this.viewServer;
            }
        }
    }
}
