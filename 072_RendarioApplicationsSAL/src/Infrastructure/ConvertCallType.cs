/*
 * Converts call types between the object model's enCallType and the SAL CallType by member name.
 * ToSAL goes one way and ToObjectModel the other, and each throws ArgumentOutOfRangeException for
 * any value outside its two members.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public static class ConvertCallType
    {
        /// <summary>
        /// Unlike ConvertActionState.ToSAL this is not an extension method, so it is called through
        /// the class name.
        /// </summary>
        public static Rendario.Applications.SAL.CallType ToSAL(Rendario.XT.Common.gen.enCallType enCallType)
        {
            switch (enCallType)
            {
                case Rendario.XT.Common.gen.enCallType.ctAsynchronous:
                    {
                        return Rendario.Applications.SAL.CallType.Asynchronous;
                    }
                case Rendario.XT.Common.gen.enCallType.ctSynchronous:
                    {
                        return Rendario.Applications.SAL.CallType.Synchronous;
                    }
                default:
                    {
                        throw new System.ArgumentOutOfRangeException("enCallType");
                    }
            }
        }

        /// <summary>
        /// Used by ObjectModelAction.Start(CallType), so a CallType other than Synchronous or
        /// Asynchronous throws there before the object model is called.
        /// </summary>
        public static Rendario.XT.Common.gen.enCallType ToObjectModel(Rendario.Applications.SAL.CallType CallType)
        {
            switch (CallType)
            {
                case Rendario.Applications.SAL.CallType.Synchronous:
                    {
                        return Rendario.XT.Common.gen.enCallType.ctSynchronous;
                    }
                case Rendario.Applications.SAL.CallType.Asynchronous:
                    {
                        return Rendario.XT.Common.gen.enCallType.ctAsynchronous;
                    }
                default:
                    {
                        throw new System.ArgumentOutOfRangeException("CallType");
                    }
            }
        }
    }
}
