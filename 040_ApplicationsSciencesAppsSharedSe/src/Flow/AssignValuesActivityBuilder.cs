/*
 * Collects value assignments into one assign-value activity and appends it to an owning sequence
 * builder. The factory creates the activity as soon as the builder is constructed. Each
 * AssignValue call then adds an operation to it, and the description setters write straight onto
 * it. BuildAssignValuesActivity adds it to the sequence and returns that sequence so chaining can
 * continue.
 */
using System;
using System.Linq.Expressions;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface IAssignValuesActivityBuilder<TType>
    {
        IAssignValuesActivityBuilder<TType> AssignValue(Expression<Func<TType>> sourceExpression, Action<TType> targetMethod);

        IAssignValuesActivityBuilder<TType> SetDisplayDescription(string displayDescription);

        IAssignValuesActivityBuilder<TType> SetDescription(string description);

        IBuildSequence BuildAssignValuesActivity();
    }

    public class AssignValuesActivityBuilder<TType> : IAssignValuesActivityBuilder<TType>
    {
        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IBuildSequence BuildSequence { get; }

        private AssignValueActivity<TType> AssignValueActivity { get; }

        public AssignValuesActivityBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeActivityFactory = compositeActivityFactory;
            BuildSequence = buildSequence;
            // Created eagerly here, so the factory is asked for an activity even if the chain is
            // never finished. Every later call changes this single instance.
            AssignValueActivity = CompositeActivityFactory.CreateAssignValuesActivity<TType>();
        }

        public IAssignValuesActivityBuilder<TType> AssignValue(Expression<Func<TType>> sourceExpression, Action<TType> targetMethod)
        {
            AssignValueActivity.AddAssignValueOperation(sourceExpression, targetMethod);
            return this;
        }

        public IAssignValuesActivityBuilder<TType> SetDescription(string description)
        {
            AssignValueActivity.Description = description;
            return this;
        }

        public IAssignValuesActivityBuilder<TType> SetDisplayDescription(string displayDescription)
        {
            AssignValueActivity.DisplayDescription = displayDescription;
            return this;
        }

        public IBuildSequence BuildAssignValuesActivity()
        {
            // Adding to the sequence happens only here, and calling this twice adds the same
            // activity instance twice.
            BuildSequence.AddActivity(AssignValueActivity);
            return BuildSequence;
        }
    }
}
