/*
 * Shared staged builder for looping steps: the caller supplies an item-list function, then the
 * activities to repeat, then builds. A derived builder chooses which factory method turns the
 * stored function and sub-sequence into the loop activity, and stores the result in
 * RepeatSequence. The build step appends that activity to the owning sequence.
 */
using System;
using System.Collections.Generic;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface IRepeatSequenceBuilder<T>
    {
        ISetSubSequenceToRepeat WithItemsToEnumerate(Func<IList<T>> items);
    }

    public interface ISetSubSequenceToRepeat
    {
        IBuildRepeatSequence WithSequenceToRepeat(IList<IActivity> subSequence);
    }

    public interface IBuildRepeatSequence
    {
        IBuildSequence BuildRepeatSequence();
    }


    public abstract class RepeatSequenceBuilderBase<T> : IRepeatSequenceBuilder<T>, ISetSubSequenceToRepeat, IBuildRepeatSequence
    {
        protected Func<IList<T>> ItemsToEnumerateFunc { get; set; }

        protected IActivity RepeatSequence { get; set; }

        protected ICompositeActivityFactory CompositeFactory { get; }

        private IBuildSequence Sequence { get; }

        /// <summary>
        /// The constructor for a repeat sequence
        /// </summary>
        protected RepeatSequenceBuilderBase(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeFactory = compositeActivityFactory;
            Sequence = buildSequence;
        }

        /// <summary>
        /// Sets the activities that are to be repeated.
        /// </summary>
        public abstract IBuildRepeatSequence WithSequenceToRepeat(IList<IActivity> subSequence);

        IBuildSequence IBuildRepeatSequence.BuildRepeatSequence()
        {
            // Both stage methods are explicit interface implementations, reachable only through
            // the interfaces. The build appends whatever RepeatSequence holds, which stays null
            // unless WithSequenceToRepeat ran.
            return Sequence.AddActivity(RepeatSequence);
        }

        ISetSubSequenceToRepeat IRepeatSequenceBuilder<T>.WithItemsToEnumerate(Func<IList<T>> items)
        {
            ItemsToEnumerateFunc = items;
            return this;
        }
    }
}
