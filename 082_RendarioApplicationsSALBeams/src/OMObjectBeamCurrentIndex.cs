/*
 * Converts between the zero-based beam current index used by callers and the one-based integer
 * control item of the object model.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
	public class OMObjectBeamCurrentIndex : ObjectModelObject
    {
        internal OMObjectBeamCurrentIndex(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        internal void SetBeamCurrentIndex(int beamCurrentIndex)
        {
            // Zero-based in, one-based out: index 2 is sent as 3 with the normal call type; COM
            // errors are not translated in this setter.
            int index = beamCurrentIndex + 1;

            Rendario.XT.Common.gen.IControlItemInteger omCurrentSelection = 
                (Rendario.XT.Common.gen.IControlItemInteger)OMObject;
            LogObjectModelMethodCall("SetTargetValue", index.ToString());
            omCurrentSelection.SetTargetValue(index, Rendario.XT.Common.gen.enCallType.callNormal);
        }

        internal int GetBeamCurrentIndex()
        {
            try
            {
                Rendario.XT.Common.gen.IControlItemInteger omCurrentSelection =
                    (Rendario.XT.Common.gen.IControlItemInteger)OMObject;

                int omBeamCurrentIndex = omCurrentSelection.Value;
                LogObjectModelPropertyGet("Value", omBeamCurrentIndex.ToString());
                // For example, an object-model value of 3 returns 2, while 0 gives -1 and is
                // reported as no selection.
                int index = omBeamCurrentIndex - 1; // Subtract one from beam current index.

                // This SALBeamsException is not a COMException, so it leaves the method with its
                // own message and is not rewrapped.
                if (index < 0)
                    throw new SALBeamsException("No beam current selected");

                return index;
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get beam current index", ex);
            }
        }

    }
}
