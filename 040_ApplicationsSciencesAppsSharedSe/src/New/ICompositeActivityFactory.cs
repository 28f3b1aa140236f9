using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// A composite activity factory helps defining complete activity sequences using a predefined pattern.
    /// </summary>
    public interface ICompositeActivityFactory
    {
        /// <summary>
        /// Creates a decisional activity that triggers specific activities depending on the condition specified
        /// </summary>
        /// <param name="trueActivity">The activity to be executed when a condition is true</param>
        /// <param name="falseActivity">The activity to be executed when a condition is false</param>
        /// <param name="condition">The condition</param>
        /// <param name="trueConditionDescription">The true condition description</param>
        /// <param name="falseConditionDescription">The false condition description</param>
        IActivity CreateDecisionalActivity(IActivity trueActivity, IActivity falseActivity, Func<bool> condition, string trueConditionDescription, string falseConditionDescription);

        /// <summary>
        /// Creates a decisional activity that triggers specific activities depending on the condition specified
        /// </summary>
        /// <param name="trueActivitySequence">The activity sequence to be executed when a condition is true</param>
        /// <param name="falseActivitySequence">The activity sequence to be executed when a condition is false</param>
        /// <param name="condition">The condition</param>
        /// <param name="trueConditionDescription">The true condition description</param>
        /// <param name="falseConditionDescription">The false condition description</param>
        IActivity CreateDecisionalActivity(IList<IActivity> trueActivitySequence, IList<IActivity> falseActivitySequence, Func<bool> condition, string trueConditionDescription, string falseConditionDescription);

        /// <summary>
        /// Creates a repeat sequence activity that repeats a number of activities depending on the number of objects in the collection specified.
        /// </summary>
        /// <typeparam name="T">The type of objects in the collection</typeparam>
        /// <param name="inputToEnumerate">The collection to enumerate</param>
        /// <param name="subSequenceToRepeat">The repeated sequence of activities</param>
        RepeatSequenceActivity<T> CreateRepeatSequenceActivity<T>(Func<IEnumerable<T>> inputToEnumerate, IList<IActivity> subSequenceToRepeat);

        /// <summary>
        /// Creates a while sequence activity that repeats a number of activities depending on the type and number of objects that the variadic returns.
        /// Repeats at least once.
        /// </summary>
        /// <typeparam name="T">Type of objects enumerated by the enumeration variadic</typeparam>
        /// <param name="inputToEnumerate">Variadic that generates a collection to enumerate</param>
        /// <param name="subSequenceToRepeat">The activities to repeat</param>
        RepeatSequenceActivity<T> CreateWhileSequenceActivity<T>(Func<IEnumerable<T>> inputToEnumerate, IList<IActivity> subSequenceToRepeat);

        /// <summary>
        /// Executes a sequence of activities which is the try piece part
        /// Executes a sequence of activities in any case
        /// Use this when new resource are acquired to be sure to release them in any case.
        /// </summary>
        /// <param name="trySequence">The sequence of activities to execute in try block followed by the finally activity</param>
        /// <param name="finallySequence">The sequence of activities to execute in all cases after the try block</param>
        TryFinallySequenceActivity CreateTryFinallySequenceActivity(IList<IActivity> trySequence, IList<IActivity> finallySequence);

        /// <summary>
        /// Executes an activity into a try catch block and follows the normal catch behavior defined after.
        /// </summary>
        /// <param name="trySequence">The sequence of activities part of the try block</param>
        /// <param name="catchSequence">The sequence of activities to execute when an error is caught in the try block</param>
        /// <param name="catchHandlingCondition">The condition under which the caught exception is considered to be handled</param>
        /// <param name="catchHandlingTrueSequence">The sequence of activities to be executed when the catch handling condition applies</param>
        /// <param name="catchHandlingFalseSequence">The sequence of activities to be executed when the catch handling condition does not apply</param>
        TryCatchSequenceActivity CreateTryCatchSequenceActivity(IList<IActivity> trySequence, IList<IActivity> catchSequence, Func<Exception, bool> catchHandlingCondition = null, IList<IActivity> catchHandlingTrueSequence = null, IList<IActivity> catchHandlingFalseSequence = null);

        /// <summary>
        /// Creates an activity that allows to break a parent while or repeat sequence activity if the condition specified is met.
        /// </summary>
        BreakActivity CreateBreakActivity(Func<bool> conditionFunc);

        /// <summary>
        /// Creates an activity that allows to rethrow an exception
        /// </summary>
        RethrowActivity CreateRethrowActivity();

        /// <summary>
        /// Creates a log activity that puts in context a log message
        /// </summary>
        LogActivity CreateLogActivity();

        /// <summary>
        /// Creates an activity that allows to assign multiple values to a target
        /// </summary>
        AssignValueActivity<T> CreateAssignValuesActivity<T>();
    }
}
