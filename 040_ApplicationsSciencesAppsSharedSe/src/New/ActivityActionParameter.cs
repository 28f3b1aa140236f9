using System;
using System.Linq;
using System.Linq.Expressions;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Class that handles activity parameters evaluation at run time by converting Action, and combining a result of Action and an expression
    /// To an expression assignment
    /// </summary>
    /// <typeparam name="TType">Type of a parameter</typeparam>
    public class ActivityActionParameter<TType> : IActivityParameter
    {
        private readonly Action<IActivity> inputEvaluation;
        private readonly Action<IActivity> outputEvaluation;

        /// <summary>
        /// Parameter type
        /// </summary>
        public string ParameterType { get; }

        /// <summary>
        /// Parameter name
        /// </summary>
        public string ParameterName { get; }

        /// <summary>
        /// Creates an instance of a parameter. Target is represented with an expression - an activity member
        /// </summary>
        /// <param name="source">The value provider</param>
        /// <param name="targetExpression">A target expression - an activity member</param>
        public ActivityActionParameter(Func<TType> source, LambdaExpression targetExpression)
        {
            // Type and name come from the target member expression, so a target written as a =>
            // a.Count reports the member type and the text "a.Count".
            ParameterType = targetExpression.ReturnType.ToString();
            ParameterName = targetExpression.Body.ToString();

            // Only the input delegate is built here, so calling AssignOutput on a parameter made
            // this way hits a null delegate.
            inputEvaluation =
                activity =>
                    {
                        // The source is read on every run, not when the parameter is built, so the
                        // activity sees the value as it stands when it starts.
                        var sourceValue = source();
                        var convertExpression = Expression.Convert(Expression.Constant(sourceValue), targetExpression.ReturnType);
                        // The assignment is rebuilt and compiled on each call. The target body
                        // must be assignable, such as a writable field or property.
                        var valueAssignment = Expression.Lambda(Expression.Assign(targetExpression.Body, convertExpression), targetExpression.Parameters.Single());
                        valueAssignment.Compile().DynamicInvoke(activity);
                    };
        }

        /// <summary>
        /// Creates an instance of a parameter. Source is represented with an expression - an activity member
        /// </summary>
        /// <param name="sourceExpression">A source expression - an activity member</param>
        /// <param name="target">A target value holder</param>
        public ActivityActionParameter(LambdaExpression sourceExpression, Action<TType> target)
        {
            ParameterType = sourceExpression.ReturnType.ToString();
            ParameterName = sourceExpression.Body.ToString();

            // Only the output delegate is built here, so AssignInput on such a parameter hits a
            // null delegate.
            outputEvaluation =
                activity =>
                    {
                        // The source expression is compiled again on every call. The cast throws
                        // if the value does not match TType.
                        var sourceValue = sourceExpression.Compile().DynamicInvoke(activity);
                        target((TType)sourceValue);
                    };
        }
        
        /// <summary>
        /// Assigns the input
        /// </summary>
        /// <param name="activity"></param>
        public void AssignInput(IActivity activity) => inputEvaluation(activity);

        /// <summary>
        /// Assigns the output
        /// </summary>
        /// <param name="activity"></param>
        public void AssignOutput(IActivity activity) => outputEvaluation(activity);
    }
}
