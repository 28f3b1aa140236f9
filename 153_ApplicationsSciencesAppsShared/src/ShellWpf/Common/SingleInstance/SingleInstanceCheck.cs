using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Applications.SciencesAppsShared.ShellWpf.Common.SingleInstance
{
    /// <summary>
    /// Finds another running instance of the application through a named mutex that the first
    /// instance holds for its lifetime. The user is asked, the process exited and the event log
    /// written through the callbacks, so that this class holds no user-interface code.
    /// </summary>
    public sealed class SingleInstanceCheck
    {
        private static Mutex _instanceMutex;

        private readonly Func<SingleInstanceQuestionArgs, bool> _askUser;
        private readonly Action<int> _exit;
        private readonly Action<SingleInstanceEventLogArgs> _writeEventLog;

        private SingleInstanceCheck(Func<SingleInstanceQuestionArgs, bool> askUser, Action<int> exit, Action<SingleInstanceEventLogArgs> writeEventLog)
        {
            _askUser = askUser ?? throw new ArgumentNullException(nameof(askUser));
            _exit = exit ?? throw new ArgumentNullException(nameof(exit));
            _writeEventLog = writeEventLog ?? throw new ArgumentNullException(nameof(writeEventLog));
        }

        public static SingleInstanceCheck CreateInstance(Func<SingleInstanceQuestionArgs, bool> askUser, Action<int> exit, Action<SingleInstanceEventLogArgs> writeEventLog)
        {
            return new SingleInstanceCheck(askUser, exit, writeEventLog);
        }

        /// <summary>
        /// Returns when this is the only instance. Otherwise the user is asked whether to close this
        /// one: yes exits the process with code 0, no lets both run.
        /// </summary>
        public void CloseWhenApplicationAlreadyRunning()
        {
            var applicationName = Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
            _instanceMutex = new Mutex(true, @"Local\" + applicationName + ".SingleInstance", out bool createdNew);
            if (createdNew)
            {
                return;
            }

            var message = $"{applicationName} is already running. Close this instance?";
            if (_askUser(new SingleInstanceQuestionArgs(applicationName, message)))
            {
                _writeEventLog(new SingleInstanceEventLogArgs(applicationName, $"{applicationName} was started while already running; the new instance was closed.", EventLogEntryType.Information));
                _exit(0);
            }
        }
    }
}
