/*
 * Binds a string-state control item, found by object name in the session, to ICapProbeTypeID;
 * there is no logic of its own.
 */
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class CapProbeTypeID : ObjectModelControlItemStringState, ICapProbeTypeID { public CapProbeTypeID(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { } }
}
