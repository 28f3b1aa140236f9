/*
 * Adds a log step to a sequence in two fixed stages. SetDescription stores the text.
 * BuildLogActivity then asks the factory for a new log activity, sets its description, appends it
 * to the owning sequence builder and returns that builder so the chain can continue.
 */
using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    public interface IDefineLogDescription
    {
        IBuildLogActivity SetDescription(string description);
    }

    public interface IBuildLogActivity
    {
        IBuildSequence BuildLogActivity();
    }

    public class LogActivityBuilder : IDefineLogDescription, IBuildLogActivity
    {
        string logDescription;

        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IBuildSequence BuildSequence { get; }

        public LogActivityBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeActivityFactory = compositeActivityFactory;
            BuildSequence = buildSequence;
        }

        public IBuildLogActivity SetDescription(string description)
        {
            logDescription = description;
            return this;
        }

        public IBuildSequence BuildLogActivity()
        {
            // A fresh activity is created on each build call, so calling it twice appends two
            // separate log activities.
            var logActivity = CompositeActivityFactory.CreateLogActivity();
            logActivity.Description = logDescription;
            BuildSequence.AddActivity(logActivity);
            return BuildSequence;
        }
    }
}
