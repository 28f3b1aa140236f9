/*
 * Sends notification and test emails to a recipient list; each call returns a success flag paired
 * with a string.
 */
using System;

namespace Applications.SciencesAppsShared.Types.Services
{
    public interface IEmailService
    {
        ValueTuple<bool, string> SendNotificationEmail(string recipientList, string sessionName, string recipeName,
            string recipeState, string description);

        ValueTuple<bool, string> SendTestEmail(string recipientList, string sessionName);
    }
}
