/*
 * Builds a try/finally step in three fixed stages. WithTrySequence stores the activities to
 * attempt and WithFinallySequence stores those that follow in all cases. BuildTryFinallySequence
 * has the factory combine the two lists into one activity, appends it to the owning sequence
 * builder and returns that builder.
 */
using System.Collections.Generic;
using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface ISetTrySequence
    {
        ISetFinallySequence WithTrySequence(IList<IActivity> trySequence);
    }

    public interface ISetFinallySequence
    {
        IBuildTryFinallySequence WithFinallySequence(IList<IActivity> finallySequence);
    }

    public interface IBuildTryFinallySequence
    {
        IBuildSequence BuildTryFinallySequence();
    }



    public class TryFinallySequenceBuilder : ISetTrySequence, ISetFinallySequence, IBuildTryFinallySequence
    {
        private IList<IActivity> trySequence;

        private IList<IActivity> finallySequence;

        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IBuildSequence BuildSequence { get; }

        public TryFinallySequenceBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeActivityFactory = compositeActivityFactory;
            BuildSequence = buildSequence;
        }

        public ISetFinallySequence WithTrySequence(IList<IActivity> trySequence)
        {
            this.trySequence = trySequence;
            return this;
        }

        public IBuildTryFinallySequence WithFinallySequence(IList<IActivity> finallySequence)
        {
            this.finallySequence = finallySequence;
            return this;
        }

        public IBuildSequence BuildTryFinallySequence()
        {
            // Both lists are held by reference until this call, so edits to them beforehand reach
            // the factory, and each call creates and appends a new activity. Reaching this stage
            // through the interfaces means both setters ran, though either list passed in may
            // still be empty or null.
            var tryCatchActivity = CompositeActivityFactory.CreateTryFinallySequenceActivity(trySequence, finallySequence);
            BuildSequence.AddActivity(tryCatchActivity);

            return BuildSequence;
        }
    }
}
