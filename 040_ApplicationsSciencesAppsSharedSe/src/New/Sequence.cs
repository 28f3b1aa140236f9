using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Constructs a sequence of activities enabling chain calling
    /// </summary>
    /// <example>
    /// <code>
    /// var sequence = Sequence.CreateSequence()
    ///     .AddToSequence(activity)
    ///     .AddToSequence(activity)
    ///     .Activities;
    /// ActivityHelpers.ExecuteSequence(sequence, cancellationToken);
    /// </code>
    /// </example>
    public class Sequence
    {
        private IList<IActivity> internalActivities = new List<IActivity>();

        private Sequence()
        {
        }

        /// <summary>
        /// Creates a sequence with an empty collection of activities
        /// </summary>
        /// <returns></returns>
        public static Sequence CreateSequence()
        {
            return new Sequence();
        }
        
        /// <summary>
        /// Adds an activity to the sequence
        /// </summary>
        /// <param name="activity">Activity to be added</param>
        /// <returns></returns>
        public Sequence AddToSequence(IActivity activity)
        {
            internalActivities.Add(activity);
            // The builder returns itself so that calls can be chained. Activities is the same live
            // list, not a copy.
            return this;
        }

        /// <summary>
        /// A collection of added activities
        /// </summary>
        public IList<IActivity> Activities => internalActivities;
    }
}
