/*
 * Starts or aborts an object-model grab frame action, logging the full parameter set before each
 * start.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectGrabFrameAction : ObjectModelObject
    {
        public OMObjectGrabFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }

        /// <summary>
        /// Executes grab frame action with the given resolution, color depth, dwell time,
        /// number of frames, line integration and scan interlacing.
        /// </summary>
        public void Execute(ScanResolution resolution, int colorDepth, double dwellTime, 
            int numberOfFrames, int lineIntegration, int scanInterlacing)
        {
            // Cast once and reused for whichever start call is chosen below.
            IGrabFrameAction action = (IGrabFrameAction)OMObject;

            string infoText = $"res={resolution.Width}(w) {resolution.Height}(h) {colorDepth}(d), " +
                              $"dwelltime={dwellTime}, #frames={numberOfFrames}, " +
                              $"lineIntegration={lineIntegration}, scanInterlacing={scanInterlacing}";
            LogObjectModelMethodCall("Execute", infoText);

            // The advanced call is used only when line integration or scan interlacing exceeds 1.
            // For example, lineIntegration 2 with scanInterlacing 1 goes to StartAdvanced, while 1
            // and 1 (or 0) use StartEx, which takes neither value. Both calls are asynchronous, so
            // Execute returns before the frames are grabbed.
            if (lineIntegration > 1 || scanInterlacing > 1)
            {
                action.StartAdvanced(resolution.Width, resolution.Height, colorDepth, 
                    dwellTime, numberOfFrames, lineIntegration, scanInterlacing, 
                    enCallType.enCallType_Async);
            }
            else
            {
                action.StartEx(resolution.Width, resolution.Height, colorDepth, dwellTime, 
                    numberOfFrames, enCallType.enCallType_Async);
            }
        }


        public void Abort()
        {
            ((IGrabFrameAction)OMObject).Abort();
        }
    }
}
