/*
 * Loop builder that differs from the repeat builder only in the factory method it calls. The
 * stored item function and sub-sequence go to the while-sequence factory, and the base class
 * appends the result on build.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public class WhileSequenceBuilder<T> : RepeatSequenceBuilderBase<T>
    {
        public WhileSequenceBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence) : base(compositeActivityFactory, buildSequence)
        {
        }

        public override IBuildRepeatSequence WithSequenceToRepeat(IList<IActivity> subSequence)
        {
            RepeatSequence = CompositeFactory.CreateWhileSequenceActivity<T>(ItemsToEnumerateFunc, subSequence);
            return this;
        }
    }
}
