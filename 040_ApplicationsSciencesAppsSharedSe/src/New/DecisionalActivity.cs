using System;
using System.Collections.Generic;
using System.Threading;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Executes particular sub-activities sequence based on some condition is met
    /// </summary>
    public class DecisionalActivity : CompositeActivityBase
    {
        private static readonly LogMessage Log = new LogMessage(nameof(DecisionalActivity), typeof(DecisionalActivity));

        internal string TrueConditionDescription { get; }
        internal string FalseConditionDescrition { get; }
        internal IList<IActivity> TrueActivitySequence { get; }
        internal IList<IActivity> FalseActivitySequence { get; }
        private Func<bool> Condition { get; }

        /// <summary>
        /// Initializes an instance of <see cref="DecisionalActivity"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        /// <param name="trueActivitySequence">Sequence of activities to be executed when condition is TRUE</param>
        /// <param name="falseActivitySequence">Sequence of activities to be executed when condition is FALSE</param>
        /// <param name="condition">Function used to decide which activity should be executed</param>
        /// <param name="trueConditionDescription">Description of the activity to be displayed when condition is TRUE</param>
        /// <param name="falseConditionDescription">Description of the activity to be displayed when condition is FALSE</param>
        public DecisionalActivity(IStatusUpdateService statusUpdateService, IList<IActivity> trueActivitySequence, IList<IActivity> falseActivitySequence, Func<bool> condition, string trueConditionDescription, string falseConditionDescription) : base(statusUpdateService)
        {
            this.TrueActivitySequence = trueActivitySequence ?? throw new ArgumentNullException(nameof(trueActivitySequence));
            this.FalseActivitySequence = falseActivitySequence ?? throw new ArgumentNullException(nameof(falseActivitySequence));
            this.Condition = condition ?? throw new ArgumentNullException(nameof(condition));
            this.TrueConditionDescription = trueConditionDescription;
            this.FalseConditionDescrition = falseConditionDescription;
        }

        /// <summary>
        /// Executes the appropriate sub-activities sequence
        /// </summary>
        /// <param name="cancellationToken"></param>
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            // The condition is evaluated once per execution, before either branch runs.
            var condition = Condition();
            Log.Developer1.Information("Execute", $"{nameof(DecisionalActivity)}: condition evaluated to {condition}.");

            var conditionDescription = GetConditionDescription(condition);
            // A null or empty description for the chosen branch skips the status report.
            if(!string.IsNullOrEmpty(conditionDescription))
            {
                StatusUpdateService.ReportStatus(conditionDescription);
            }
            ActivityHelpers.ExecuteSequence(condition ? TrueActivitySequence : FalseActivitySequence, cancellationToken);
        }

        private string GetConditionDescription(bool condition) => condition ? TrueConditionDescription : FalseConditionDescrition;
    }
}
