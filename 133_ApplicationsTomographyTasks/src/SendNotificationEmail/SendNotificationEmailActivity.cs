/*
 * Fills a notification email task from session data and then runs it. Recipients, session name and
 * batch flag come from the session parameters. In batch mode each batch position contributes its
 * name and status text. Otherwise a single entry pairs the output file name base with "succeeded"
 * or "failed".
 */
using System;
using System.Collections.Generic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.SendNotificationEmail
{
    public class SendNotificationEmailActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ISendNotificationEmailTask _emailTask;

        public SendNotificationEmailActivity(ISendNotificationEmailTask emailTask, ITomoActivityData activityData)
        {
            _activityData = activityData;
            _emailTask = emailTask;
        }

        public void Execute()
        {
            PrepareTask();
            
            _emailTask.Execute();
        }

        /// <summary>
        /// IsBatch is read back from the task after it is set, so the branch follows the session's
        /// BatchMode.
        /// </summary>
        private void PrepareTask()
        {
            _emailTask.RecipientsList = _activityData.SessionParameters.EmailRecipientsList;
            _emailTask.SessionName = _activityData.SessionParameters.SessionName;
            _emailTask.IsBatch = _activityData.SessionParameters.BatchMode;

            if (_emailTask.IsBatch)
            {
                _emailTask.PositionInformation = PrepareBatchPositionInformation();
            }
            else
            {
                _emailTask.PositionInformation = PrepareSingleSeriesInformation();
            }
        }

        /// <summary>
        /// Produces one (name, status) pair per batch position, in list order. An empty position
        /// list yields an empty sequence.
        /// </summary>
        private IEnumerable<Tuple<string,string>> PrepareBatchPositionInformation()
        {
            var positionInformation = new List<Tuple<string, string>>();

            var batchParameters = _activityData.BatchParameters;

            foreach(var position in batchParameters.BatchPositionsList)
            {
                positionInformation.Add(new Tuple<string, string>(position.Name, position.Status.ToString()));
            }

            return positionInformation;
        }

        /// <summary>
        /// Produces exactly one pair. For example, an unsuccessful series with file base "tomo1"
        /// yields ("tomo1", "failed").
        /// </summary>
        private IEnumerable<Tuple<string, string>> PrepareSingleSeriesInformation()
        {
            var positionInformation = new List<Tuple<string, string>>();

            var singleRunParameters = _activityData.AcquisitionParameters;

            positionInformation.Add(new Tuple<string, string>(_activityData.OutputParameters.OutputFileNameBase,
                                    singleRunParameters.IsTiltSeriesSuccessful ? "succeeded" : "failed"));

            return positionInformation;
        }


    }
}
