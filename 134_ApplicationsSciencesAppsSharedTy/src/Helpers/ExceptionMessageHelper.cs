using System;
using System.Text;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Makes the text of an exception for the user: its message, then the message of each inner exception.
    /// </summary>
    public static class ExceptionMessageHelper
    {
        public static string FormatMessage(this Exception exception)
        {
            var text = new StringBuilder(exception?.Message);
            for (var inner = exception?.InnerException; inner != null; inner = inner.InnerException)
            {
                text.Append(" (").Append(inner.Message).Append(')');
            }

            return text.ToString();
        }
    }
}
