using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Executes repeated collection of sequential activities (while activity)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class WhileSequenceActivity<T> : RepeatSequenceActivity<T>
    {
        /// <summary>
        /// Initializes an instance of <see cref="WhileSequenceActivity{T}"/>
        /// </summary>
        /// <param name="statusUpdateService">Service used for displaying descriptions</param>
        /// <param name="inputToEnumerate">A collection used on which First function is executed untill null is returned.</param>
        /// <param name="subSequenceToRepeat">The list of activities to be in while sequence. Sub sequence is placed in loop. Set via Activity Builder.</param>
        public WhileSequenceActivity(IStatusUpdateService statusUpdateService,
           System.Func<IEnumerable<T>> inputToEnumerate,
           IList<IActivity> subSequenceToRepeat) :
            base(statusUpdateService, inputToEnumerate, subSequenceToRepeat)
        {
        }

        /// <summary>
        /// Executes this activity with the passed cancellation token
        /// </summary>
        /// <param name="cancellationToken"></param>
        protected override void OnExecute(CancellationToken cancellationToken)
        {
            T element;
            List<T> firstElements;
            // The function is called again on each pass, and the loop runs until it yields null or
            // an empty sequence. It never ends if the source keeps returning the same element.
            while ((firstElements = InputToEnumerate().Take(1).ToList()).Count > 0 && (element = firstElements[0]) != null)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }
                try
                {
                    ExecuteSubSequence(cancellationToken, element);
                }
                catch (BreakSequenceException)
                {
                    break;
                }
            }
        }
    }
}
