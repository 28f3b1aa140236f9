/*
 * Wraps a grab-frame action of the object model. Execute logs all scan parameters and then starts
 * the action as a short call. It uses the advanced start only when line integration or interlacing
 * is requested. Abort stops a running grab, and both methods cast the resolved object to
 * IGrabFrameAction on each call.
 */
using Common;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectGrabFrameAction : ObjectModelObject
    {
        #region Construction
        public OMObjectGrabFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        #endregion

        #region Public Methods
        public void Execute(ScanResolution resolution, int colorDepth, double dwellTime, int numberOfFrames, int lineIntegration, int scanInterlacing)
        {
            IGrabFrameAction action = (IGrabFrameAction)OMObject;

            string parameterString = string.Format("res={0}(w) {1}(h) {2}(d), dwelltime={3}, " +
                                                    "#frames={4}, lineIntegration={5}, scanInterlacing={6}",
                                                    resolution.Width, resolution.Height, colorDepth, dwellTime,
                                                    numberOfFrames, lineIntegration, scanInterlacing);
            LogObjectModelMethodCall("Execute", parameterString);

            // Values of 1 or less mean neither line integration nor interlacing is used, so the
            // plain StartEx, which takes neither value, is called instead. For example,
            // lineIntegration=1 with scanInterlacing=2 still takes the advanced path.
            if (lineIntegration > 1 || scanInterlacing > 1)
            {
                action.StartAdvanced(resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, lineIntegration, scanInterlacing, enCallType.ShortCall);
            }
            else
            {
                action.StartEx(resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, enCallType.ShortCall);
            }
        }

        public void Abort()
        {
            IGrabFrameAction action = (IGrabFrameAction)OMObject;

            action.Abort();
        }
        #endregion
    }
}
