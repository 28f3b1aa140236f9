/*
 * Exposes a Length-valued float control item, bound by object name within the session, behind
 * ICoincidenceWD; the base class supplies all behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
  internal class CoincidenceWD : ObjectModelControlItemFloat<Length>, ICoincidenceWD
  {
    public CoincidenceWD(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
