using Rendario.XT.Common.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Immutable holder of the connection details and the object model and view server handles that
    /// the wrappers use.
    /// </summary>
    public class SessionInformation : ISessionInformation
    {
        /// <summary>
        /// All fields are set once by the constructor and have only getters, so they never change
        /// afterwards.
        /// </summary>
        private string serverAddress;
        private string userName;
        /// <summary>
        /// Kept and handed out as given; this class neither encrypts nor decrypts it.
        /// </summary>
        private string encryptedPassword;
        private RendarioObjectmodelObject objectModel;
        private ViewServer viewServer;

        /// <summary>
        /// Parameterized constructor creates the encapsulated information.
        /// </summary>
        /// <param name="serverAddress">Omm server address</param>
        /// <param name="userName">User name</param>
        /// <param name="encryptedPassword">Encrypted password</param>
        /// <param name="objectModel">Connect object's object model</param>
        /// <param name="viewServer">View server</param>
        public SessionInformation(string serverAddress, string userName,
            string encryptedPassword, RendarioObjectmodelObject objectModel, ViewServer viewServer)
        {
            // Arguments are stored without checks, so null is accepted and later passed back
            // unchanged.
            this.serverAddress = serverAddress;
            this.userName = userName;
            this.encryptedPassword = encryptedPassword;
            this.objectModel = objectModel;
            this.viewServer = viewServer;
        }

        /// <summary>
        /// Method returns the server address.
        /// </summary>
        public string ServerAddress
        {
            get { return serverAddress; }
        }

        /// <summary>
        /// Method returns the user name.
        /// </summary>
        public string UserName
        {
            get { return userName; }
        }

        /// <summary>
        /// Method returns the encrypted password.
        /// </summary>
        public string EncryptedPassword
        {
            get { return encryptedPassword; }
        }

        /// <summary>
        /// Method returns the object model.
        /// </summary>
        public RendarioObjectmodelObject ObjectModel
        {
            get { return objectModel; }
        }


        /// <summary>
        /// Method returns the view server.
        /// </summary>
        public ViewServer ViewServer
        {
            get { return viewServer; }
        }
    }
}
