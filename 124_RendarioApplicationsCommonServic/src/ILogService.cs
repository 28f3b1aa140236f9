using System;
using Rendario.Applications.Common.Logging;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Writes the program's log entries.
    /// </summary>
    public interface ILogService
    {
        void WriteException(string message, Log.Category category, string originator, Exception exception);
    }
}
