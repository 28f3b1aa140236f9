/*
 * Builds a try/catch step through staged interfaces. The try activities come first. Next comes
 * either a plain catch list, which leads straight to the build stage, or a handling condition
 * followed by the activities for when it returns true and when it returns false. One builder class
 * implements every stage and stores each value in a field. The build step passes all five values
 * to the factory, appends the resulting activity to the owning sequence and returns that sequence.
 */
using System;
using System.Collections.Generic;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface ISetTryOfTryCatchSequence
    {
        ISetCatchOfTryCatchSequence WithTrySequence(IList<IActivity> trySequence);
    }

    public interface ISetCatchOfTryCatchSequence
    {
        IBuildTryCatchSequence WithNormalCatchSequence(IList<IActivity> catchSequence);

        /// <summary>
        /// Choosing this path skips the plain catch list, so catchSequence stays null and the
        /// factory receives null for it. Choosing WithNormalCatchSequence instead leaves the
        /// condition and both handling lists null.
        /// </summary>
        ISetCatchHandlingTrueSequence WithHandledCatchSequence(Func<Exception, bool> catchHandlingCondition);
    }

    public interface ISetCatchHandlingTrueSequence
    {
        ISetCatchHandlingFalseSequence WithCatchHandlingTrueSequence(IList<IActivity> catchHandlingTrueSequence);
    }

    public interface ISetCatchHandlingFalseSequence
    {
        IBuildTryCatchSequence WithCatchHandlingFalseSequence(IList<IActivity> catchHandlingFalseSequence);
    }

    public interface IBuildTryCatchSequence
    {

        IBuildSequence BuildTryCatchSequence();
    }

    public class TryCatchSequenceBuilder : ISetTryOfTryCatchSequence, ISetCatchOfTryCatchSequence, ISetCatchHandlingTrueSequence, ISetCatchHandlingFalseSequence, IBuildTryCatchSequence
    {
        private IList<IActivity> trySequence;

        private IList<IActivity> catchSequence;

        /// <summary>
        /// Takes an Exception and returns a bool, choosing between the true and false handling
        /// lists as the factory's parameters describe.
        /// </summary>
        private Func<Exception, bool> catchHandlingCondition;

        private IList<IActivity> catchHandlingTrueSequence;

        private IList<IActivity> catchHandlingFalseSequence;

        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IBuildSequence BuildSequence { get; }

        public TryCatchSequenceBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeActivityFactory = compositeActivityFactory;
            BuildSequence = buildSequence;
        }

        public ISetCatchOfTryCatchSequence WithTrySequence(IList<IActivity> trySequence)
        {
            this.trySequence = trySequence;
            return this;
        }

        public IBuildTryCatchSequence WithNormalCatchSequence(IList<IActivity> catchSequence)
        {
            this.catchSequence = catchSequence;
            return this;
        }

        public ISetCatchHandlingTrueSequence WithHandledCatchSequence(Func<Exception, bool> catchHandlingCondition)
        {
            this.catchHandlingCondition = catchHandlingCondition;
            return this;
        }

        public ISetCatchHandlingFalseSequence WithCatchHandlingTrueSequence(IList<IActivity> catchHandlingTrueSequence)
        {
            this.catchHandlingTrueSequence = catchHandlingTrueSequence;
            return this;
        }

        public IBuildTryCatchSequence WithCatchHandlingFalseSequence(IList<IActivity> catchHandlingFalseSequence)
        {
            this.catchHandlingFalseSequence = catchHandlingFalseSequence;
            return this;
        }

        public IBuildSequence BuildTryCatchSequence()
        {
            // All five fields are passed whichever path was taken. Those never set arrive as null,
            // which matches the factory's optional defaults for the last three.
            var tryCatchActivity = CompositeActivityFactory.CreateTryCatchSequenceActivity(trySequence, catchSequence, catchHandlingCondition, catchHandlingTrueSequence, catchHandlingFalseSequence);
            BuildSequence.AddActivity(tryCatchActivity);

            return BuildSequence;
        }
    }
}
