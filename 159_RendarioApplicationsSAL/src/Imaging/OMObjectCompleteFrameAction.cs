using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Wraps a complete-frame action.
    /// </summary>
    internal class OMObjectCompleteFrameAction : ObjectModelAction
    {
        private ICompleteFrameAction Action
        {
            get { return (ICompleteFrameAction)OMObject; }
        }

        public OMObjectCompleteFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }

        /// <summary>
        /// Executes acquire frame action.
        /// </summary>
        /// <param name="numberOfFrames">Integer giving the number of frames to acquire in case of
        /// scan based action</param>
        public void Execute(int numberOfFrames)
        {
            string infoText = $"#frames={numberOfFrames}";
            LogObjectModelMethodCall("Execute", infoText);
            
            // The call is synchronous, so this blocks until the instrument finishes the requested
            // frames or the call fails.
            Action.StartEx(numberOfFrames, Rendario.XT.Common.gen.enCallType.enCallType_Sync);
        }

        public void Abort()
        {
            Action.Abort();
        }
    }
}
