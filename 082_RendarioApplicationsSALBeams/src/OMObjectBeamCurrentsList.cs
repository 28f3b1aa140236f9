/*
 * Exposes the object model's beam current collection for enumeration. The public GetEnumerator
 * lets callers use foreach and receive untyped items, and each call is logged.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamCurrentsList : ObjectModelObject
    {
        internal OMObjectBeamCurrentsList(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public IEnumerator GetEnumerator()
        {
            Rendario.XT.Instrument.gen.IBeamCurrents beamCurrents = (Rendario.XT.Instrument.gen.IBeamCurrents)OMObject;
            LogObjectModelMethodCall("GetEnumerator");
            return beamCurrents.GetEnumerator();
        }

    }
}
