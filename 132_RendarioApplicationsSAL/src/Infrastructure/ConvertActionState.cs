/*
 * Maps action states one-to-one, in both directions, between the SAL ActionState enum and the
 * object model's Common.enActionState. Each of the seven named states maps to the member of the
 * same name on the other side. Any other value, such as an integer cast to either enum, throws
 * ArgumentOutOfRangeException instead of passing through. ObjectModelAction uses ToSAL when it
 * reads State() and when it relays state-change notifications.
 */
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class ConvertActionState
    {
        /// <summary>
        /// Converts a SAL state to its object model counterpart. The cases are in a different order
        /// than in ToSAL, but that has no effect because each case matches exactly one value.
        /// </summary>
        public static global::Common.enActionState ToObjectModel(ActionState ActionState)
        {
            switch (ActionState)
            {
                case ActionState.enActionCancelled:
                    {
                        return global::Common.enActionState.enActionCancelled;
                    }

                case ActionState.enActionAborted:
                    {
                        return global::Common.enActionState.enActionAborted;
                    }

                case ActionState.enActionStateExecuting:
                    {
                        return global::Common.enActionState.enActionStateExecuting;
                    }

                case ActionState.enActionFailed:
                    {
                        return global::Common.enActionState.enActionFailed;
                    }

                case ActionState.enActionFinished:
                    {
                        return global::Common.enActionState.enActionFinished;
                    }

                case ActionState.enActionWaiting:
                    {
                        return global::Common.enActionState.enActionWaiting;
                    }

                case ActionState.enActionUnknown:
                    {
                        return global::Common.enActionState.enActionUnknown;
                    }
                default:
                    {
                        // Reached only for a value outside the seven named members. The exception
                        // carries the parameter name, not the offending value.
                        throw new ArgumentOutOfRangeException("ActionState");
                    }
            }
        }

        /// <summary>
        /// Inverse of ToObjectModel. Because ObjectModelAction calls this for State() and inside
        /// its state-change callback, an unmapped object model state surfaces there as
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static ActionState ToSAL(global::Common.enActionState enActionState)
        {
            switch (enActionState)
            {
                case global::Common.enActionState.enActionUnknown:
                    {
                        return ActionState.enActionUnknown;
                    }

                case global::Common.enActionState.enActionWaiting:
                    {
                        return ActionState.enActionWaiting;
                    }

                case global::Common.enActionState.enActionCancelled:
                    {
                        return ActionState.enActionCancelled;
                    }

                case global::Common.enActionState.enActionStateExecuting:
                    {
                        return ActionState.enActionStateExecuting;
                    }

                case global::Common.enActionState.enActionFinished:
                    {
                        return ActionState.enActionFinished;
                    }

                case global::Common.enActionState.enActionFailed:
                    {
                        return ActionState.enActionFailed;
                    }

                case global::Common.enActionState.enActionAborted:
                    {
                        return ActionState.enActionAborted;
                    }
                default:
                    {
                        // Thrown for any enActionState value that has no case above, for example a
                        // numeric value cast to the enum.
                        throw new ArgumentOutOfRangeException("enActionState");
                    }
            }
        }
    }
}
