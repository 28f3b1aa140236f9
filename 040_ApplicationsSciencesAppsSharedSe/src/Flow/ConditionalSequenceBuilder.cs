/*
 * Builds an if/else step through a staged fluent chain: optional descriptions, then a condition,
 * then the true branch, then the false branch, then the build call. Each interface exposes only
 * the next stage. The single builder class implements all of them, returns itself each time and
 * stores the values in its fields. Nothing reaches the factory until BuildConditionalSequence,
 * which creates the decisional activity from the stored lists, condition and branch descriptions.
 * It then copies the two descriptions onto that activity and appends it to the owning sequence
 * builder.
 */
using System;
using System.Collections.Generic;

using Applications.SciencesAppsShared.Sequencer.Core.New;

namespace Applications.SciencesAppsShared.Sequencer.Core.Flow
{
    /// <summary>
    /// The four setters return this same stage, so they may be called in any order or repeated,
    /// with the last value winning. WithCondition moves on to the branch stages.
    /// </summary>
    public interface IDefineCondition
    {
        IDefineCondition SetDescription(string description);
        IDefineCondition SetDisplayDescription(string description);
        IDefineCondition SetTrueConditionDescription(string description);
        IDefineCondition SetFalseConditionDescription(string description);
        IWhenConditionIsTrue WithCondition(Func<bool> condition);
    }

    public interface IWhenConditionIsTrue
    {
        IWhenConditionIsFalse WhenTrue(IList<IActivity> activities);
        IWhenConditionIsFalse WhenTrue(IActivity activity);
        IWhenConditionIsFalse WhenTrueDoNothing();
    }

    public interface IWhenConditionIsFalse
    {
        IBuildConditionalSequence WhenFalse(IList<IActivity> activities);
        IBuildConditionalSequence WhenFalse(IActivity activity);
        IBuildConditionalSequence WhenFalseDoNothing();
    }

    public interface IBuildConditionalSequence
    {
        IBuildSequence BuildConditionalSequence();
    }

    public class ConditionalSequenceBuilder : IDefineCondition, IWhenConditionIsTrue, IWhenConditionIsFalse, IBuildConditionalSequence
    {
        private string description;

        private string displayDescription;

        private string trueConditionDescription;

        private string falseConditionDescription;

        private Func<bool> condition;

        private IList<IActivity> whenTrueActivities;

        private IList<IActivity> whenFalseActivities;

        private ICompositeActivityFactory CompositeActivityFactory { get; }

        private IBuildSequence BuildSequence { get; }

        public ConditionalSequenceBuilder(ICompositeActivityFactory compositeActivityFactory, IBuildSequence buildSequence)
        {
            CompositeActivityFactory = compositeActivityFactory;
            BuildSequence = buildSequence;
        }

        public IDefineCondition SetDescription(string description)
        {
            this.description = description;
            return this;
        }

        public IDefineCondition SetDisplayDescription(string description)
        {
            displayDescription = description;
            return this;
        }

        public IDefineCondition SetTrueConditionDescription(string description)
        {
            trueConditionDescription = description;
            return this;
        }

        public IDefineCondition SetFalseConditionDescription(string description)
        {
            falseConditionDescription = description;
            return this;
        }

        public IWhenConditionIsTrue WithCondition(Func<bool> condition)
        {
            this.condition = condition;
            return this;
        }

        public IWhenConditionIsFalse WhenTrue(IList<IActivity> activities)
        {
            whenTrueActivities = activities;
            return this;
        }

        public IWhenConditionIsFalse WhenTrue(IActivity activity)
        {
            // A single activity is wrapped in a new one-element list, so every branch reaches the
            // factory's list-taking overload.
            whenTrueActivities = new List<IActivity> {activity};
            return this;
        }

        public IWhenConditionIsFalse WhenTrueDoNothing()
        {
            // An empty list with capacity zero stands for a branch with no activities, instead of
            // null.
            whenTrueActivities = new List<IActivity>(0);
            return this;
        }

        public IBuildConditionalSequence WhenFalse(IList<IActivity> activities)
        {
            // The caller's list is stored by reference, so changes made to it before the build
            // call are seen by the factory.
            whenFalseActivities = activities;
            return this;
        }

        public IBuildConditionalSequence WhenFalse(IActivity activity)
        {
            whenFalseActivities = new List<IActivity> { activity };
            return this;
        }

        public IBuildConditionalSequence WhenFalseDoNothing()
        {
            whenFalseActivities = new List<IActivity>(0);
            return this;
        }

        public IBuildSequence BuildConditionalSequence()
        {
            var decisionalActivity = CompositeActivityFactory.CreateDecisionalActivity(whenTrueActivities, whenFalseActivities, condition, trueConditionDescription, falseConditionDescription);
            // Description setters that were never called leave these fields null, and null is what
            // the activity receives.
            decisionalActivity.Description = description;
            decisionalActivity.DisplayDescription = displayDescription;
            // Appends to the builder given at construction and returns it, so the chain continues
            // on the parent sequence.
            BuildSequence.AddActivity(decisionalActivity);
            return BuildSequence;
        }
    }
}
