// Part of the session info that no part holds: its constructor, which hands the log-in, log-out and user-level
// notifications of the object model's session to the session info's handlers, when the session is there.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public partial class InstrumentSessionInfo
    {
        internal InstrumentSessionInfo(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            if (IsAvailable)
            {
                var session = (ISession)OMObject;
                session.OnUserLoggedIn += OnUserLoggedIn;
                session.OnUserLoggedOut += OnUserLoggedOut;
                session.OnUserLevelChanged += OnUserLevelChanged;
            }
        }
    }
}
