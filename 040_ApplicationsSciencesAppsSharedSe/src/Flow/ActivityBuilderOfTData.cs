/*
 * Connects one functional activity to a shared data object. Each SetInput or SetOutput call wraps
 * a pair of expressions, the data object and a role into a new parameter and registers it on the
 * activity. EndSetup then hands that same activity back.
 */
using System;
using System.Linq.Expressions;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public class ActivityBuilder<TActivity, TData> : IActivityBuilder<TActivity, TData> where TActivity : IFunctionalActivity
    {
        private IFunctionalActivity Activity { get; }

        private object Data { get; }

        public ActivityBuilder(IFunctionalActivity activity, object data)
        {
            Activity = activity;
            Data = data;
        }

        public IActivityBuilder<TActivity, TData> SetInput<TInput>(Expression<Func<TData, TInput>> sourceExpression, Expression<Func<TActivity, TInput>> targetExpression)
        {
            // The source is an expression over TData and the target an expression over the
            // activity. Both are typed to the same TInput, so the compiler enforces matching value
            // types.
            Activity.AddInputParameter(new ActivityDataParameter(sourceExpression, targetExpression, Data, ActivityParameterRole.Input));

            return this;
        }

        public IActivityBuilder<TActivity, TData> SetOutput<TOutput>(Expression<Func<TActivity, TOutput>> sourceExpression, Expression<Func<TData, TOutput>> targetExpression)
        {
            // Output reverses the pair: the source reads from the activity and the target is an
            // expression over TData.
            Activity.AddOutputParameter(new ActivityDataParameter(sourceExpression, targetExpression, Data, ActivityParameterRole.Output));

            return this;
        }

        /// <summary>
        /// Returns the activity given to the constructor, so the parameters added before this call
        /// are on it.
        /// </summary>
        public IFunctionalActivity EndSetup()
        {
            return Activity;
        }
    }
}
