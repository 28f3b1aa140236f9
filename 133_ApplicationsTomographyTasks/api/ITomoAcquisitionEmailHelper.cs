// Added: the e-mail that reports an acquisition, written from its caller.
using System;
using System.Collections.Generic;

namespace Applications.Tomography.BusinessLogic.EmailHelper
{
    public interface ITomoAcquisitionEmailHelper
    {
        void SendAcquisitionEmail(string sessionName, string recipientsList, bool isBatch, IEnumerable<Tuple<string, string>> positionInformation);
    }
}
