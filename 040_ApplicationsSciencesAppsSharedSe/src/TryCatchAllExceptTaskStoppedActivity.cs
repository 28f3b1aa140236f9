/*
 * Variant of the base try/catch activity that lets TaskStoppedException pass straight through,
 * while every other exception is handed to the inherited catch handling.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class TryCatchAllExceptTaskStoppedActivity : TryCatchActivity
    {
        internal TryCatchAllExceptTaskStoppedActivity(ITask tryActivity,
                                                      IActivityNameResolver activityNameResolver,
                                                      ITask catchActivity = null,
                                                      Action<string> catchAction = null) :
            base(tryActivity, activityNameResolver, catchActivity, catchAction)
        { }

        public override void Execute()
        {
            try
            {
                TryBlock();
            }
            catch (TaskStoppedException)
            {
                // A bare throw keeps the original stack trace. The compiler requires this specific
                // catch to come before the general Exception catch.
                throw;
            }
            catch (Exception ex)
            {
                CatchBlock(ex);
            }
        }
    }
}
