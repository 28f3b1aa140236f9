/*
 * Read-only session data: server address, user name, encrypted password, and handles to the object
 * model and view server.
 */
using Rendario.XT.ViewServer.gen;
using Rendario.XT.Common.gen;


namespace Rendario.Applications.SAL.Infrastructure
{
    public interface ISessionInformation
    {
        string ServerAddress { get; }

        string UserName { get; }

        string EncryptedPassword { get; }

        RendarioObjectmodelObject ObjectModel { get; }

        ViewServer ViewServer { get; }
    }
}
