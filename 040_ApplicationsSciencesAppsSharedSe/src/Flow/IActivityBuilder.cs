/*
 * Declares two fluent contracts for wiring an activity's inputs and outputs. The single-type form
 * binds to plain delegates, a value-producing function for inputs and an action receiving outputs,
 * and can set a description. The two-type form binds through expressions over a data type, as the
 * data-backed builder implements.
 */
using System;
using System.Linq.Expressions;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface IActivityBuilder<TActivity> where TActivity : IFunctionalActivity
    {
        IActivityBuilder<TActivity> SetInput<TInput>(Func<TInput> source, Expression<Func<TActivity, TInput>> targetExpression);
        IActivityBuilder<TActivity> SetOutput<TOutput>(Expression<Func<TActivity, TOutput>> sourceExpression, Action<TOutput> target);
        IActivityBuilder<TActivity> SetDescription(string description);
        IActivity EndSetup();
    }

    public interface IActivityBuilder<TActivity, TData> where TActivity : IFunctionalActivity
    {
        IActivityBuilder<TActivity, TData> SetInput<TInput>(Expression<Func<TData, TInput>> sourceExpression, Expression<Func<TActivity, TInput>> targetExpression);
        IActivityBuilder<TActivity, TData> SetOutput<TOutput>(Expression<Func<TActivity, TOutput>> sourceExpression, Expression<Func<TData, TOutput>> targetExpression);
        IFunctionalActivity EndSetup();
    }
}
