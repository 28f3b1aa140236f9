/*
 * Sends the acquisition notification by passing its four properties to the email helper. The
 * caller sets SessionName, RecipientsList, IsBatch and PositionInformation before Execute.
 */
using System.Collections.Generic;

using Applications.Tomography.BusinessLogic.EmailHelper;
using Rendario.Applications.Common.Tasks;


namespace Applications.Tomography.Tasks.SendNotificationEmail
{
    public class SendNotificationEmailTask : ISendNotificationEmailTask
    {  
        private readonly ITomoAcquisitionEmailHelper _tomoAcquisitionEmailHelper;

        public SendNotificationEmailTask(ITomoAcquisitionEmailHelper tomoAcquisitionEmailHelper)
        {
            _tomoAcquisitionEmailHelper = tomoAcquisitionEmailHelper;
        }

        public string SessionName { get; set; }
        public string RecipientsList { get; set; }
        public bool IsBatch { get; set; }
        public IEnumerable<System.Tuple<string, string>> PositionInformation { get; set; }

        public void Execute()
        {
            // The properties are handed over as they stand at call time. No checks or defaults are
            // applied here.
            _tomoAcquisitionEmailHelper.SendAcquisitionEmail(SessionName, RecipientsList, IsBatch, PositionInformation);            
        }
    }
}
