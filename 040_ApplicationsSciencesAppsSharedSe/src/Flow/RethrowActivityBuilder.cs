/*
 * Adds a rethrow step to a sequence in two fixed stages. SetDescription stores the text.
 * BuildRethrowActivity gets a new rethrow activity from the factory, sets that text as its
 * description, appends it to the owning sequence builder and returns that builder for further
 * chaining.
 */
using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface IDefineRethrowDescription
    {
        IBuildRethrowActivity SetDescription(string description);
    }

    public interface IBuildRethrowActivity
    {
        IBuildSequence BuildRethrowActivity();
    }

    public class RethrowActivityBuilder : IDefineRethrowDescription, IBuildRethrowActivity
    {
        string rethrowActivityDescription;

        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IBuildSequence BuildSequence { get; }

        public RethrowActivityBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeActivityFactory = compositeActivityFactory;
            BuildSequence = buildSequence;
        }

        public IBuildRethrowActivity SetDescription(string description)
        {
            rethrowActivityDescription = description;
            return this;
        }

        public IBuildSequence BuildRethrowActivity()
        {
            // Each build call creates and appends a new activity. If SetDescription was skipped by
            // calling the class directly, the description set here is null.
            var rethrowActivity = CompositeActivityFactory.CreateRethrowActivity();
            rethrowActivity.Description = rethrowActivityDescription;
            BuildSequence.AddActivity(rethrowActivity);
            return BuildSequence;
        }
    }
}
