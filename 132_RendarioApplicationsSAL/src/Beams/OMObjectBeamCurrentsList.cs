/*
 * Exposes the instrument's beam current collection for iteration and logs each enumeration.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Collections;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamCurrentsList : ObjectModelObject
    {
        internal OMObjectBeamCurrentsList(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// A public GetEnumerator lets foreach iterate this object directly; the items are untyped,
        /// exactly as the instrument collection yields them.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            var currents = (xTInstrument.IBeamCurrents)OMObject;

            LogObjectModelMethodCall("GetEnumerator");

            return currents.GetEnumerator();
        }
    }
}
