/*
 * Translates between the SAL CallType and the object model's enCallType, each of which has a
 * synchronous and an asynchronous member. Any other value throws ArgumentOutOfRangeException with
 * the parameter name.
 */
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class ConvertCallType
    {
        public static CallType ToSAL(global::Common.enCallType enCallType)
        {
            switch (enCallType)
            {
                case global::Common.enCallType.enSynchronous:
                    {
                        return CallType.Synchronous;
                    }

                case global::Common.enCallType.enAsynchronous:
                    {
                        return CallType.Asynchronous;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("enCallType");
                    }
            }
        }

        /// <summary>
        /// Used by ObjectModelAction.Start(CallType). The control item classes map CallType inline
        /// instead, and there any value other than Synchronous becomes asynchronous rather than
        /// throwing.
        /// </summary>
        public static global::Common.enCallType ToObjectModel(CallType CallType)
        {
            switch (CallType)
            {
                case CallType.Synchronous:
                    {
                        return global::Common.enCallType.enSynchronous;
                    }

                case CallType.Asynchronous:
                    {
                        return global::Common.enCallType.enAsynchronous;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("CallType");
                    }
            }
        }
    }
}
