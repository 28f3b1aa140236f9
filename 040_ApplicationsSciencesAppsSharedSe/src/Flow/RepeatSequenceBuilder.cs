using System.Collections.Generic;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    /// <summary>
    /// A repeat sequence is a sequence of activities that can be repeated over a list of objects
    /// </summary>
    public class RepeatSequenceBuilder<T> : RepeatSequenceBuilderBase<T>
    {
        /// <summary>
        /// The constructor for a repeat sequence
        /// </summary>
        public RepeatSequenceBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence) : base(compositeActivityFactory, buildSequence) { }

        /// <summary>
        /// Sets the activities that are to be repeated.
        /// </summary>
        public override IBuildRepeatSequence WithSequenceToRepeat(IList<IActivity> subSequence)
        {
            // Reads ItemsToEnumerateFunc at this point. The staged interfaces ensure
            // WithItemsToEnumerate has already set it.
            RepeatSequence = CompositeFactory.CreateRepeatSequenceActivity<T>(ItemsToEnumerateFunc, subSequence);
            return this;
        }
    }


}
