/*
 * Root of the fluent API that assembles an ordered list of activities. Instances come only from
 * CreateNewSequence. Each Add method either appends directly and returns the same builder, or
 * returns a sub-builder that holds this builder. A sub-builder appends its finished composite
 * activity here when its build method runs, then hands this builder back. BuildSequence exposes
 * the collected list read-only.
 */
using System;
using System.Collections.Generic;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface IBuildSequence
    {
        IBuildSequence AddActivity(IActivity activity);
        IBuildSequence AddActivityBlock(IList<IActivity> activities);
        IDefineCondition AddConditionalSequence();
        IRepeatSequenceBuilder<T> AddRepeatSequence<T>();
        IRepeatSequenceBuilder<T> AddWhileSequence<T>();
        ISetTrySequence AddTryFinallySequence();
        ISetTryOfTryCatchSequence AddTryCatchSequence();
        IBuildSequence AddBreakActivity(Func<bool> conditionFunc);
        IDefineRethrowDescription AddRethrowActivity();
        IDefineLogDescription AddLogActivity();
        IAssignValuesActivityBuilder<T> AddAssignValuesActivity<T>();
        IReadOnlyList<IActivity> BuildSequence();
    }

    public class SequenceBuilder : IBuildSequence
    {
        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IList<IActivity> SequenceActivities { get; }

        /// <summary>
        /// The list starts empty and is always a List&lt;IActivity&gt;, which the cast in
        /// BuildSequence relies on.
        /// </summary>
        private SequenceBuilder(ICompositeActivityFactory compositeActivityFactory)
        {
            CompositeActivityFactory = compositeActivityFactory;
            SequenceActivities = new List<IActivity>();
        }

        /// <summary>
        /// This is the only way to obtain a builder, and it is returned typed as the interface.
        /// </summary>
        public static IBuildSequence CreateNewSequence(ICompositeActivityFactory compositeActivityFactory)
        {
            return new SequenceBuilder(compositeActivityFactory);
        }

        public IBuildSequence AddActivity(IActivity activity)
        {
            SequenceActivities.Add(activity);
            return this;
        }

        public IBuildSequence AddActivityBlock(IList<IActivity> activities)
        {
            // Activities are appended one by one in the block's order, and an empty block adds
            // nothing.
            foreach (var activity in activities)
            {
                SequenceActivities.Add(activity);
            }

            return this;
        }

        public IDefineCondition AddConditionalSequence()
        {
            // The sub-builder appends to this sequence only when its final build method is called,
            // so abandoning the chain adds nothing.
            return new ConditionalSequenceBuilder(CompositeActivityFactory, this);
        }

        public IRepeatSequenceBuilder<T> AddRepeatSequence<T>()
        {
            return new RepeatSequenceBuilder<T>(CompositeActivityFactory, this);
        }

        public IRepeatSequenceBuilder<T> AddWhileSequence<T>()
        {
            return new WhileSequenceBuilder<T>(CompositeActivityFactory, this);
        }

        public ISetTrySequence AddTryFinallySequence()
        {
            return new TryFinallySequenceBuilder(CompositeActivityFactory, this);
        }

        public ISetTryOfTryCatchSequence AddTryCatchSequence()
        {
            return new TryCatchSequenceBuilder(CompositeActivityFactory, this);
        }

        public IDefineLogDescription AddLogActivity()
        {
            return new LogActivityBuilder(CompositeActivityFactory, this);
        }

        public IAssignValuesActivityBuilder<T> AddAssignValuesActivity<T>()
        {
            return new AssignValuesActivityBuilder<T>(CompositeActivityFactory, this);
        }

        public IReadOnlyList<IActivity> BuildSequence()
        {
            // AsReadOnly wraps the live list instead of copying it, so activities added after this
            // call still show in the returned view.
            return ((List<IActivity>)SequenceActivities).AsReadOnly();
        }

        public IBuildSequence AddBreakActivity(System.Func<bool> conditionFunc)
        {
            // Unlike the other structured steps, a break activity needs no stages and is created
            // and appended at once.
            return AddActivity(CompositeActivityFactory.CreateBreakActivity(conditionFunc));
        }

        public IDefineRethrowDescription AddRethrowActivity()
        {
            return new RethrowActivityBuilder(CompositeActivityFactory, this);
        }
    }
}
