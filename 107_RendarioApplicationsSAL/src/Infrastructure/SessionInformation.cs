/*
 * Read-only session details fixed at construction; the password is stored and returned exactly as
 * passed, with no encryption or decryption done here.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public class SessionInformation : ISessionInformation
    {
        private string serverAddress;
        private string userName;
        private string encryptedPassword;

        /// <summary>
        /// Null values are accepted and returned unchanged.
        /// </summary>
        public SessionInformation(string serverAddress, string userName, string encryptedPassword)
        {
            this.serverAddress = serverAddress;
            this.userName = userName;
            this.encryptedPassword = encryptedPassword;
        }

        public string ServerAddress => serverAddress;

        public string UserName => userName;

        public string EncryptedPassword => encryptedPassword;
    }
}
