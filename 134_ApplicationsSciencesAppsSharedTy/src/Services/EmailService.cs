/*
 * Both public methods build a subject and body and pass them to Send. Send reports the outcome as
 * a success flag with a readable message instead of throwing. Any exception raised while composing
 * or sending is caught and returned as (false, text). A new SMTP client is built for each message
 * from the host, port and sender given at construction.
 */
using System;
using System.Net.Mail;

namespace Applications.SciencesAppsShared.Types.Services
{
    /// <summary>
    /// Sends the session e-mails through an SMTP server, by default the one on this machine.
    /// </summary>
    public class EmailService : IEmailService
    {
        private readonly string _smtpHost;
        private readonly int _smtpPort;
        private readonly string _sender;

        /// <summary>
        /// The defaults point at an SMTP server on the local machine on port 25.
        /// </summary>
        public EmailService(string smtpHost = "127.0.0.1", int smtpPort = 25, string sender = "epu@localhost")
        {
            _smtpHost = smtpHost;
            _smtpPort = smtpPort;
            _sender = sender;
        }

        public ValueTuple<bool, string> SendNotificationEmail(string recipientList, string sessionName, string recipeName,
            string recipeState, string description)
        {
            return Send(recipientList, $"{sessionName}: {recipeName} {recipeState}", description);
        }

        public ValueTuple<bool, string> SendTestEmail(string recipientList, string sessionName)
        {
            return Send(recipientList, $"{sessionName}: test e-mail", $"This is a test e-mail of session {sessionName}.");
        }

        private ValueTuple<bool, string> Send(string recipientList, string subject, string body)
        {
            // Null, empty or whitespace recipients return at once, without building a message or
            // contacting the server.
            if (string.IsNullOrWhiteSpace(recipientList))
            {
                return (false, "No e-mail recipients are set.");
            }

            try
            {
                using (var message = new MailMessage { From = new MailAddress(_sender), Subject = subject, Body = body })
                using (var client = new SmtpClient(_smtpHost, _smtpPort))
                {
                    // MailAddressCollection.Add takes a comma-separated list, so "a@x;b@y" becomes
                    // "a@x,b@y". A malformed address throws here and is caught below.
                    message.To.Add(recipientList.Replace(';', ','));
                    client.Send(message);
                }

                // The message echoes the recipient list as given, with semicolons if it had them.
                return (true, $"E-mail sent to {recipientList}.");
            }
            catch (Exception exception)
            {
                return (false, $"The e-mail could not be sent: {exception.Message}");
            }
        }
    }
}
