/*
 * Implements the alarm service without storing any alarms: MessageEntries returns a new empty list
 * on every read, and Clear raises Cleared to current subscribers.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public class AlarmService : IInstrumentAlarmService
    {
        public event EventHandler<EventArgs<MessageEntry>> AlarmAdded;

        public event EventHandler<EventArgs<int>> AlarmRemoved;

        public event EventHandler<System.EventArgs> Cleared;

        /// <summary>
        /// Neither argument is stored, so the service does not depend on the session or object
        /// name.
        /// </summary>
        internal AlarmService(ISessionInformation sessionInfo, string objectName)
        {
        }
        private void RaiseAlarmRemoved()
        {
            if (AlarmRemoved != null)
            {
                AlarmRemoved(this, new EventArgs<int>(1));
            }
        }

        private void RaiseAlarmAdded()
        {
            if (AlarmAdded != null)
            {
               AlarmAdded(this, new EventArgs<MessageEntry>(new MessageEntry()));
            }
        }


        public void Clear()
        {
            if (Cleared != null)
            {
                // Raised on every call, even though there is nothing to clear.
                Cleared(this, System.EventArgs.Empty);
            }
        }
        public System.Collections.Generic.IList<MessageEntry> MessageEntries
        {
            get
            {
                // A fresh list each time, so entries added to it are gone on the next read.
                return new List<MessageEntry>();
            }
        }
    }
}
