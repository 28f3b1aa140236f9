// Part of the session information that no part holds: a session made from the server's address and the user's
// credentials connects to the xT server at that address and keeps the object model and view server it hands out.
// The server here is the in-memory stand-in of stubs/Rendario.XT.ObjectModel.
using Rendario.XT.ObjectModel;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class SessionInformation
    {
        public SessionInformation(string serverAddress, string userName, string encryptedPassword)
            : this(serverAddress, userName, encryptedPassword, ObjectModelServer.Connect(serverAddress), ViewServerObject.Connect(serverAddress))
        {
        }
    }
}
