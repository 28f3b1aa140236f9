/*
 * Task contract for a notification email. It holds the session name, the recipients as one string,
 * a batch flag, and position information as pairs of strings.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.SendNotificationEmail
{
    public interface ISendNotificationEmailTask : ITask
    {
        string SessionName { get; set; }

        string RecipientsList { get; set; }

        bool IsBatch { get; set; }

        IEnumerable<Tuple<string, string>> PositionInformation { get; set; }
    }
}
