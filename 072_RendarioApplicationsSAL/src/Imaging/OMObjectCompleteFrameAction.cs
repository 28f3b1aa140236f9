/*
 * Wraps the complete-frame action: Execute logs the frame count and starts the action
 * asynchronously, and Abort forwards to the action's own abort.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectCompleteFrameAction : ObjectModelAction
    {
        private ICompleteFrameAction Action
        {
            get { return (ICompleteFrameAction)OMObject; }
        }

        public OMObjectCompleteFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void Execute(int numberOfFrames)
        {
            string logArguments = string.Format("#frames=" + numberOfFrames.ToString());
            LogObjectModelMethodCall("Execute", logArguments);

            // The asynchronous call type returns before the frames are acquired, so the caller
            // cannot treat the return as completion, and Abort can interrupt a running action.
            Action.StartEx(numberOfFrames, enCallType.enCallType_Asynchronous);
        }

        public void Abort()
        {
            Action.Abort();
        }
    }
}
