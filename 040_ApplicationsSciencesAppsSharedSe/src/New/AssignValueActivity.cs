using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Assigns value to TType type
    /// </summary>
    /// <typeparam name="TType">Type of values to assign</typeparam>
    public class AssignValueActivity<TType> : CompositeActivityBase
    {
        private readonly IList<Tuple<Expression<Func<TType>>, Action<TType>>> assignValueOperations = new List<Tuple<Expression<Func<TType>>, Action<TType>>>();

        /// <summary>
        /// Initializes an instance of <see cref="AssignValueActivity{TType}"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        public AssignValueActivity(IStatusUpdateService statusUpdateService)
            :base(statusUpdateService)
        {
        }

        /// <inheritdoc />
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            if (!assignValueOperations.Any())
            {
                return;
            }

            foreach (var tuple in assignValueOperations)
            {
                // The source expression is compiled on every execution. Operations run in the
                // order they were added.
                var val = tuple.Item1.Compile().Invoke();
                tuple.Item2.Invoke(val);
            }
        }

        /// <summary>
        /// Adds an assign operation
        /// </summary>
        /// <param name="sourceExpression"></param>
        /// <param name="targetMethod"></param>
        public void AddAssignValueOperation(Expression<Func<TType>> sourceExpression, Action<TType> targetMethod)
        {
            assignValueOperations.Add(new Tuple<Expression<Func<TType>>, Action<TType>>(sourceExpression, targetMethod));
        }
    }
}
