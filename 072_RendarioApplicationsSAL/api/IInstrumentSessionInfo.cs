// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by InstrumentSessionInfo.</summary>
    public interface IInstrumentSessionInfo
    {
        bool LoggedIn { get; }
        string UserName { get; }
        string UserLevel { get; }
        bool ServiceLoggedIn { get; }
        event System.EventHandler<EventArgs<UserDetails>> UserLoggedIn;
        event System.EventHandler<System.EventArgs> UserLoggedOut;
        event System.EventHandler<EventArgs<UserDetails>> UserLevelChanged;
        event System.EventHandler<EventArgs<bool>> ServiceLoginChanged;
    }
}
