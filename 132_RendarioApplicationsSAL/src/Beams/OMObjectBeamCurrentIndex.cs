/*
 * Reads and sets the selected beam current, translating between SAL's zero-based index and the
 * instrument's one-based integer value.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
    public class OMObjectBeamCurrentIndex : ObjectModelObject
    {
        internal OMObjectBeamCurrentIndex(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        internal void SetBeamCurrentIndex(int beamCurrentIndex)
        {
            // Index 0 writes instrument value 1. The write is synchronous, and COM errors are not
            // translated here.
            var instrumentIndex = beamCurrentIndex + 1;
            var omObject = (global::Common.IControlItemInteger)OMObject;

            LogObjectModelMethodCall("SetTargetValue", instrumentIndex.ToString());

            omObject.SetTargetValue(instrumentIndex, global::Common.enCallType.enSync);
        }

        internal int GetBeamCurrentIndex()
        {
            try
            {
                var omObject = (global::Common.IControlItemInteger)OMObject;
                int result = omObject.Value;

                LogObjectModelPropertyGet("Value", result.ToString());

                // An instrument value of 0 gives -1, meaning nothing is selected, and is reported
                // as SALBeamsException; that exception is not a COMException, so it passes the
                // catch unchanged.
                var index = result - 1;
                if (index < 0)
                {
                    throw new SALBeamsException("No beam current selected");
                }

                return index;
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get beam current index", ex);
            }
        }
    }
}
