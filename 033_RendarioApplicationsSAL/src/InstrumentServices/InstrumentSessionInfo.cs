/*
 * Exposes the instrument's login session. User name, level and logged-in state are read live from
 * the session object on each access and logged, and private handlers turn login, logout and level
 * changes into events carrying UserDetails. Service login is derived from an operating-mode
 * control, and mode changes are relayed as ServiceLoginChanged, which carries true while the mode
 * is Service.
 */
using Rendario.XT.Instrument.gen;
using Rendario.XT.AccountManagerClientLibraryNet;
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;

namespace Rendario.Applications.SAL.InstrumentServices
{
public partial class InstrumentSessionInfo : ObjectModelObject, IInstrumentSessionInfo
{
    private OperatingModeControlWithEvents operatingMode;

    public event EventHandler<Rendario.EventArgs<UserDetails>> UserLoggedIn;

    private void OnUserLoggedIn(string userName, string userLevel)
    {
        if (UserLoggedIn != null)
        {
            UserLoggedIn(this,
                new Rendario.EventArgs<UserDetails>(new UserDetails() { UserLevel = userLevel, UserName = userName }));
        }
    }

    public event EventHandler<System.EventArgs> UserLoggedOut;

    private void OnUserLoggedOut()
    {
        if (UserLoggedOut != null)
        {
            UserLoggedOut(this, System.EventArgs.Empty);
        }
    }

    public event EventHandler<Rendario.EventArgs<UserDetails>> UserLevelChanged;

    private void OnUserLevelChanged(string userLevel)
    {
        if (UserLevelChanged != null)
        {
            // The level-change notice carries no user name, so a placeholder string is sent in its
            // place.
            UserLevelChanged(this,
                new Rendario.EventArgs<UserDetails>(new UserDetails() { UserLevel = userLevel, UserName = "Not available" }));
        }
    }

    /// <summary>
    /// Explicit interface implementation: these members can be reached only through
    /// IInstrumentSessionInfo.
    /// </summary>
    bool IInstrumentSessionInfo.LoggedIn
    {
        get
        {
            ISession session = (ISession)OMObject;
            LogObjectModelMethodCall("InstrumentSessionInfo LoggedIn: " + session.LoggedIn.ToString());
            return session.LoggedIn;
        }
    }

    string IInstrumentSessionInfo.UserName
    {
        get
        {
            ISession session = (ISession)OMObject;
            LogObjectModelMethodCall("InstrumentSessionInfo UserName: " + session.UserName);
            return session.UserName;
        }
    }

    string IInstrumentSessionInfo.UserLevel
    {
        get
        {
            ISession session = (ISession)OMObject;
            LogObjectModelMethodCall("InstrumentSessionInfo UserLevel: " + session.UserLevel);
            return session.UserLevel;
        }
    }

    private void OperatingModeOnOnOperatingModeChanged(OperatingMode newmode)
    {
        if (serviceLoginChanged != null)
        {
            // The newmode argument is ignored; the current mode is read back from the control, so
            // the event reports the state at the moment it is raised.
            serviceLoginChanged(this, new Rendario.EventArgs<bool>(operatingMode.Mode == OperatingMode.Service));
        }
    }

    public bool ServiceLoggedIn => (operatingMode.Mode == OperatingMode.Service);

    public event EventHandler<Rendario.EventArgs<bool>> serviceLoginChanged;

    /// <summary>
    /// Forwards to the public serviceLoginChanged event, so subscribing through either name reaches
    /// the same handler list.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<bool>> ServiceLoginChanged
    {
        add { serviceLoginChanged += value; }

        remove { serviceLoginChanged -= value; }
    }
} // End of class InstrumentSessionInfo
}
