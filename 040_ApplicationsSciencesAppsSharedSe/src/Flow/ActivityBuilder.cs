using System;
using System.Linq.Expressions;
using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    /// <summary>
    /// Used for fluent API configuration of an <see cref="IFunctionalActivity"/>
    /// </summary>
    /// <typeparam name="TActivity">Type of the activity</typeparam>
    public class ActivityBuilder<TActivity>: IActivityBuilder<TActivity> where TActivity : IFunctionalActivity
    {
        /// <summary>
        /// The activity is stored as IFunctionalActivity. The expressions typed on TActivity are
        /// applied to it at run time.
        /// </summary>
        private IFunctionalActivity Activity { get; }
        
        /// <summary>
        /// Initializes an instance of <see cref="ActivityBuilder{TActivity}"/>
        /// </summary>
        /// <param name="activity"></param>
        public ActivityBuilder(IFunctionalActivity activity)
        {
            Activity = activity;
        }
        
        /// <summary>
        /// Sets an input for the activity
        /// </summary>
        /// <typeparam name="TInput">Input data type</typeparam>
        /// <param name="source">Source data</param>
        /// <param name="targetExpression">An expression for the method to set</param>
        /// <returns>An instance of <see cref="IActivityBuilder{TActivity}"/></returns>
        public IActivityBuilder<TActivity> SetInput<TInput>(Func<TInput> source, Expression<Func<TActivity, TInput>> targetExpression)
        {
            // The source delegate is wrapped but not called here. It runs on each execution, just
            // before OnExecute.
            Activity.AddInputParameter(new ActivityActionParameter<TInput>(source, targetExpression));
            return this;
        }

        /// <summary>
        /// Sets an output for the created activity
        /// </summary>
        /// <typeparam name="TOutput">Output data type</typeparam>
        /// <param name="sourceExpression">Source of output as an expression</param>
        /// <param name="target">Target for the output values</param>
        /// <returns>An instance of <see cref="IActivityBuilder{TActivity}"/></returns>
        public IActivityBuilder<TActivity> SetOutput<TOutput>(Expression<Func<TActivity, TOutput>> sourceExpression,
            Action<TOutput> target)
        {
           // The target is invoked after OnExecute succeeds, with the member's value cast to
           // TOutput.
           Activity.AddOutputParameter(new ActivityActionParameter<TOutput>(sourceExpression, target));
           return this;
        }

        /// <summary>
        /// Sets a description for the created activity
        /// </summary>
        /// <param name="description">Description</param>
        /// <returns>An instance of <see cref="IActivityBuilder{TActivity}"/></returns>
        public IActivityBuilder<TActivity> SetDescription(string description)
        {
            Activity.Description = description;
            return this;
        }

        /// <summary>
        /// Ends the fluent call chain and returns actual activity
        /// </summary>
        /// <returns>Actual activity</returns>
        public IActivity EndSetup()
        {
            return Activity;
        }
    }
}
