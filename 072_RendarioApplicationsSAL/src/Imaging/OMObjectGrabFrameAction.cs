/*
 * Starts synchronous frame grabs on the object-model grab-frame action after logging every
 * argument. One Execute overload takes a plain resolution and picks the simpler start method when
 * its options allow; the other takes a scan raster definition and always uses the variant carrying
 * scan width, offsets, drift correction and continuous scanning. Abort forwards to the action's
 * own abort.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectGrabFrameAction : ObjectModelObject
    {
        public OMObjectGrabFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void Execute(Rendario.Applications.SAL.ScanResolution resolution, int colorDepth, double dwellTime,
            int numberOfFrames, int lineIntegration, int scanInterlacing)
        {
            IGrabFrameAction grabFrameAction = (IGrabFrameAction)OMObject;
            string logArguments = string.Format("res={0}(w) {1}(h) {2}(d), dwelltime={3}, #frames={4}, lineIntegration={5}, scanInterlacing={6}",
                resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, lineIntegration, scanInterlacing);
            LogObjectModelMethodCall("Execute", logArguments);

            // StartEx has no line-integration or interlacing arguments, so it is used only when
            // both are 1 or less; for example lineIntegration 2 with scanInterlacing 1 goes
            // through StartAdvanced.
            if (lineIntegration > 1 || scanInterlacing > 1)
                grabFrameAction.StartAdvanced(resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, lineIntegration, scanInterlacing, enCallType.enCallType_Synchronous);
            else
                grabFrameAction.StartEx(resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, enCallType.enCallType_Synchronous);
        }

        public void Execute(ScanRasterDefinition rasterDefinition, int colorDepth, double dwellTime,
            int numberOfFrames, int lineIntegration, int scanInterlacing, bool driftCorrected, bool continuousScan)
        {
            IGrabFrameAction grabFrameAction = (IGrabFrameAction)OMObject;
            // The resolution logged and passed on is the one carried inside the raster definition.
            Rendario.Applications.SAL.ScanResolution resolution = rasterDefinition.Resolution;
            string logArguments = string.Format("scan={0}(w) {1}(x) {2}(y), res={3}(w) {4}(h) {5}(d), dwelltime={6}, #frames={7}, lineIntegration={8}, scanInterlacing={9}, driftCorrected={10}, continuousScan={11}",
                rasterDefinition.ScanWidth, rasterDefinition.ScanOffsetX, rasterDefinition.ScanOffsetY, resolution.Width, resolution.Height, colorDepth, dwellTime, numberOfFrames, lineIntegration, scanInterlacing, driftCorrected, continuousScan);
            LogObjectModelMethodCall("Execute", logArguments);

            // Unlike the other overload there is no StartEx path here, so line integration and
            // interlacing values of 1 are passed through as given.
            grabFrameAction.StartAdvanced3(rasterDefinition.ScanWidth, rasterDefinition.ScanOffsetX, rasterDefinition.ScanOffsetY, resolution.Width, resolution.Height, colorDepth,
                dwellTime, numberOfFrames, lineIntegration, scanInterlacing, driftCorrected, continuousScan, enCallType.enCallType_Synchronous);
        }

        public void Abort()
        {
            ((IGrabFrameAction)OMObject).Abort();
        }
    }
}
