/*
 * Wraps a complete-frame action of the object model: Execute logs the frame count and starts the
 * action as a long call, and Abort stops it, with both reaching the action through a property that
 * casts the resolved object on every access.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;
using Common;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectCompleteFrameAction : ObjectModelAction
    {
        private ICompleteFrameAction Action
        {
            get
            {
                return (ICompleteFrameAction)OMObject;
            }
        }

        public OMObjectCompleteFrameAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public void Execute(int numberOfFrames)
        {
            string parameterString = "#frames=" + numberOfFrames;
            LogObjectModelMethodCall("Execute", parameterString);

            Action.StartEx(numberOfFrames, enCallType.LongCall);
        }

        public void Abort()
        {
            Action.Abort();
        }
    }
}
