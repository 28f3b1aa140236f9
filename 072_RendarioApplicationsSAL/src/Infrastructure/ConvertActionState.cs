/*
 * Translates action states between the SAL ActionState enum and the object model's enActionState,
 * in both directions. Any value a switch does not match raises ArgumentOutOfRangeException.
 * ToObjectModel matches by member name, while ToSAL matches on the raw integer shifted up by one.
 * Renaming members therefore affects one direction and renumbering them affects the other.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    // This class converts the enums of the Objectmodel to the right SAL-enums and back.
    // If in future a problem in the translation appeared you can find it here.
    // offsets are always 1
    public static class ConvertActionState
    {
        /// <summary>
        /// Maps each of the seven SAL states to the object model member of the same name; any other
        /// value, such as an integer cast into the enum, throws with the parameter name
        /// "ActionState".
        /// </summary>
        public static Rendario.XT.Common.gen.enActionState ToObjectModel(Rendario.Applications.SAL.ActionState ActionState)
        {
            switch (ActionState)
            {
                case Rendario.Applications.SAL.ActionState.Cancelled:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Cancelled;
                    }
                case Rendario.Applications.SAL.ActionState.Executing:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Executing;
                    }
                case Rendario.Applications.SAL.ActionState.Failed:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Failed;
                    }
                case Rendario.Applications.SAL.ActionState.Finished:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Finished;
                    }
                case Rendario.Applications.SAL.ActionState.Idle:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Idle;
                    }
                case Rendario.Applications.SAL.ActionState.Ready:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Ready;
                    }
                case Rendario.Applications.SAL.ActionState.Unknown:
                    {
                        return Rendario.XT.Common.gen.enActionState.as_Unknown;
                    }
                default:
                    {
                        throw new System.ArgumentOutOfRangeException("ActionState");
                    }
            }
        }


        /// <summary>
        /// Declared as an extension method, so it can be called as state.ToSAL() as well as
        /// ConvertActionState.ToSAL(state).
        /// </summary>
        public static Rendario.Applications.SAL.ActionState ToSAL(this Rendario.XT.Common.gen.enActionState enActionState)
        {
            // Subtracting -1 adds one to the raw value: a raw -1 lands on case 0 and becomes
            // Unknown, and a raw 2 lands on case 3 and becomes Executing. There is no case 1, so a
            // raw 0 falls to default and throws.
            switch ((int)enActionState -(-1))
            {
                case 0:
                    {
                        // UNKNOWN is 0, we had to subtract 1 (as_Unknown = -1)
                        return Rendario.Applications.SAL.ActionState.Unknown;
                    }
                // Cases 2 to 7 take raw values 1 to 6 in the order Cancelled, Executing, Idle,
                // Ready, Failed, Finished; reordering the object model enum changes these results
                // without any compile error.
                case 2:
                    {
                        return Rendario.Applications.SAL.ActionState.Cancelled;
                    }
                case 3:
                    {
                        return Rendario.Applications.SAL.ActionState.Executing;
                    }
                case 4:
                    {
                        return Rendario.Applications.SAL.ActionState.Idle;
                    }
                case 5:
                    {
                        return Rendario.Applications.SAL.ActionState.Ready;
                    }
                case 6:
                    {
                        return Rendario.Applications.SAL.ActionState.Failed;
                    }
                case 7:
                    {
                        return Rendario.Applications.SAL.ActionState.Finished;
                    }
                // Any raw value below -1 or above 6 ends here.
                default:
                    {
                        throw new System.ArgumentOutOfRangeException("enActionState");
                    }
            }
        }
    }
}
