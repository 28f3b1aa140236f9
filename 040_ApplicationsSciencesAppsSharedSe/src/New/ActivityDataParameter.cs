using System;
using System.Linq;
using System.Linq.Expressions;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Class that handles activity parameters evaluation at run time by combining data provided in the constructor and an expression
    /// </summary>
    public class ActivityDataParameter : IActivityParameter
    {
        private readonly LambdaExpression source;
        private readonly LambdaExpression target;

        /// <summary>
        /// Parameter data
        /// </summary>
        private object Data { get; }

        /// <summary>
        /// Parameter type
        /// </summary>
        public string ParameterType { get; }

        /// <summary>
        /// Parameter name
        /// </summary>
        public string ParameterName { get; }

        /// <summary>
        /// Creates an instance of a parameter
        /// </summary>
        /// <param name="source">An expression that generates the parameter data</param>
        /// <param name="target">A lambda expression that evaluates the parameter data. Can not be less then MemberExpression</param>
        /// <param name="data">Optional data for activity parameter evaluation</param>
        /// <param name="role">Role of the created activity parameter - input or output</param>
        public ActivityDataParameter(LambdaExpression source, LambdaExpression target, object data, ActivityParameterRole role)
        {
            // Only member-access targets are accepted, because Assign builds an assignment to
            // target.Body.
            if (target.Body.NodeType != ExpressionType.MemberAccess)
            {
                throw new NotSupportedException();
            }

            Data = data;
            this.source = source;
            this.target = target;
            
            // For inputs the target describes the parameter, and for outputs the source does.
            ParameterType = role == ActivityParameterRole.Input ? this.target.ReturnType.ToString() : this.source.ReturnType.ToString();
            ParameterName = role == ActivityParameterRole.Input ? this.target.Body.ToString() : this.source.Body.ToString();
        }

        private void Assign(object sourceObject, LambdaExpression sourceExpr, object targetObject, LambdaExpression targetExpr)
        {
            object sourceValue = null;

            // Source lambdas take no arguments or one (the data or the activity). Any other count
            // throws.
            switch (sourceExpr.Parameters.Count)
            {
                case 0:
                    sourceValue = sourceExpr.Compile().DynamicInvoke();
                    break;
                case 1:
                    sourceValue = sourceExpr.Compile().DynamicInvoke(sourceObject);
                    break;
                default:
                    throw new ArgumentException();
            }

            // A null source resets the target to default(T), so a reference type becomes null and
            // an int becomes 0.
            if (sourceValue != null)
            {
                var convertExpression = Expression.Convert(Expression.Constant(sourceValue), targetExpr.ReturnType);
                var valueAssignment = Expression.Lambda(Expression.Assign(targetExpr.Body, convertExpression), targetExpr.Parameters.Single());
                valueAssignment.Compile().DynamicInvoke(targetObject);
            }
            else
            {
                var valueReset = Expression.Lambda(Expression.Assign(targetExpr.Body, Expression.Default(targetExpr.ReturnType)), targetExpr.Parameters.Single());
                valueReset.Compile().DynamicInvoke(targetObject);
            }
        }

        /// <summary>
        /// Assigns the input for the passed activity
        /// </summary>
        /// <param name="activity"></param>
        public void AssignInput(IActivity activity) => Assign(Data, source, activity, target);

        /// <summary>
        /// Assigns the output for the passed activity
        /// </summary>
        /// <param name="activity"></param>
        public void AssignOutput(IActivity activity) => Assign(activity, source, Data, target);
    }
}
