using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Factory for creating activity instances
    /// </summary>
    public class CompositeActivityFactory : ICompositeActivityFactory
    {
        private IStatusUpdateService StatusUpdateService { get; }

        /// <summary>
        /// Base constructor for cteating the activity
        /// </summary>
        /// <param name="statusUpdateService">Status update service</param>
        public CompositeActivityFactory(IStatusUpdateService statusUpdateService)
        {
            // The service is not null-checked here. The activity constructors throw later if it is
            // null.
            StatusUpdateService = statusUpdateService;
        }

        /// <summary>
        /// Creates the <see cref="DecisionalActivity"/>, combining them to satisfy if condition
        /// <param name="trueActivity">Activity to be executed when condition is TRUE</param>
        /// <param name="falseActivity">Activity to be executed when condition is FALSE</param>
        /// <param name="condition">Function used to decide which activity should be executed</param> 
        /// <param name="trueConditionDescription">Description of the activity to be displayed when condition is TRUE</param>
        /// <param name="falseConditionDescription">Description of the activity to be displayed when condition is FALSE</param>
        /// </summary>
        public IActivity CreateDecisionalActivity(IActivity trueActivity, IActivity falseActivity, Func<bool> condition, string trueConditionDescription, string falseConditionDescription)
        {
            // Each single activity is wrapped in a one-element list, so a null activity becomes a
            // list holding null.
            return CreateDecisionalActivity(new List<IActivity>{trueActivity}, new List<IActivity>{falseActivity}, condition, trueConditionDescription, falseConditionDescription);
        }

        /// <summary>
        /// Creates the <see cref="DecisionalActivity"/> initiated with sequential activity execution process
        /// <param name="trueActivitySequence">Sequence of activities to be executed when condition is TRUE</param>
        /// <param name="falseActivitySequence">Sequence of activities to be executed when condition is FALSE</param>
        /// <param name="condition">Function used to decide which activity should be executed</param>
        /// <param name="trueConditionDescription">Description of the activity to be displayed when condition is TRUE</param>
        /// <param name="falseConditionDescription">Description of the activity to be displayed when condition is FALSE</param>
        /// </summary>
        public IActivity CreateDecisionalActivity(IList<IActivity> trueActivitySequence, IList<IActivity> falseActivitySequence, Func<bool> condition, string trueConditionDescription, string falseConditionDescription)
        {
            return new DecisionalActivity(StatusUpdateService, trueActivitySequence, falseActivitySequence, condition, trueConditionDescription, falseConditionDescription);
        }

        /// <summary>
        /// Creates the <see cref="RepeatSequenceActivity{T}"/> initiated with repeated collection of sequential activities (for each activity)
        /// <param name="inputToEnumerate">Collection to enumerate, each element is passed as a repeat parameter into the repeated activities</param>
        /// <param name="subSequenceToRepeat">Collection of activities to be executed for each enumerated item</param>
        /// </summary>
        public RepeatSequenceActivity<T> CreateRepeatSequenceActivity<T>(Func<IEnumerable<T>> inputToEnumerate, IList<IActivity> subSequenceToRepeat)
        {
            return new RepeatSequenceActivity<T>(StatusUpdateService, inputToEnumerate, subSequenceToRepeat);
        }

        /// <summary>
        /// Creates the <see cref="WhileSequenceActivity{T}"/> initiated with repeated collection of sequential activities (for each activity)
        /// <param name="inputToEnumerate">Collection to enumerate, each element is passed as a repeat parameter into the repeated activities</param>
        /// <param name="subSequenceToRepeat">Collection of activities to be executed for each enumerated item</param>
        /// </summary>
        public RepeatSequenceActivity<T> CreateWhileSequenceActivity<T>(Func<IEnumerable<T>> inputToEnumerate, IList<IActivity> subSequenceToRepeat)
        {
            // The return type is the base RepeatSequenceActivity<T>. The object is a
            // WhileSequenceActivity, which takes the first element repeatedly instead of
            // enumerating.
            return new WhileSequenceActivity<T>(StatusUpdateService, inputToEnumerate, subSequenceToRepeat);
        }

        /// <summary>
        /// Creates the <see cref="TryFinallySequenceActivity"/> 
        /// <param name="trySequence">Collection of activities to be executed and checked for exceptions</param>
        /// <param name="finallySequence">Collection of activities to be executed no matter if an exception in try block was thrown</param>
        /// </summary>
        public TryFinallySequenceActivity CreateTryFinallySequenceActivity(IList<IActivity> trySequence, IList<IActivity> finallySequence)
        {
            return new TryFinallySequenceActivity(StatusUpdateService, trySequence, finallySequence);
        }
        
        /// <summary>
        /// Creates the <see cref="TryCatchSequenceActivity"/> 
        /// </summary>
        /// <param name="trySequence">Collection of activities to be executed and checked for exceptions</param>
        /// <param name="catchSequence">Collection of activities to be executed if an exception in try block was thrown</param>
        /// <param name="catchHandlingCondition">Function used to decide which activity should be executed in catch when it is known which exception can be expected.
        /// Null when no exceptions were expected or generic exceptions were expected</param>
        /// <param name="catchHandlingTrueSequence">Activities sequence to be used when <paramref name="catchHandlingCondition"/> is true</param>
        /// <param name="catchHandlingFalseSequence">Activities sequence to be used when <paramref name="catchHandlingCondition"/> is false</param>
        public TryCatchSequenceActivity CreateTryCatchSequenceActivity(IList<IActivity> trySequence, IList<IActivity> catchSequence, Func<Exception, bool> catchHandlingCondition = null, IList<IActivity> catchHandlingTrueSequence = null, IList<IActivity> catchHandlingFalseSequence = null)
        {
            // With a null condition the plain catchSequence runs. Otherwise the true and false
            // sequences are chosen, and those must be non-null.
            return new TryCatchSequenceActivity(StatusUpdateService, trySequence, catchSequence, catchHandlingCondition, catchHandlingTrueSequence, catchHandlingFalseSequence);
        }

        /// <summary>
        /// Creates the <see cref="BreakActivity"/>
        /// <param name="conditionFunc">Function determining if the sequence execution should stop</param>
        /// </summary>
        public BreakActivity CreateBreakActivity(Func<bool> conditionFunc)
        {
            // A null conditionFunc produces a break that fires unconditionally.
            return new BreakActivity(conditionFunc, StatusUpdateService);
        }

        /// <summary>
        /// Creates the <see cref="RethrowActivity"/>
        /// </summary>
        public RethrowActivity CreateRethrowActivity()
        {
            // No status service is passed, because RethrowActivity only throws.
            return new RethrowActivity();
        }

        /// <summary>
        /// Creates the <see cref="LogActivity"/>
        /// </summary>
        public LogActivity CreateLogActivity()
        {
            return new LogActivity(StatusUpdateService);
        }

        /// <summary>
        /// Creates the <see cref="AssignValueActivity{TType}"/>
        /// </summary>
        public AssignValueActivity<T> CreateAssignValuesActivity<T>()
        {
            return new AssignValueActivity<T>(StatusUpdateService);
        }
    }
}
