/*
 * Wraps the vent action of a vacuum compartment, with no added behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class Vent : ObjectModelAction, IVent
    {
        public Vent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
		}
    }
}
