/*
 * Raises the service's AlarmAdded, AlarmRemoved and Cleared events from message-list
 * notifications. For an added id, it looks up the entry in the list and converts it to a SAL
 * MessageEntry.
 */
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.CompilerServices;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public partial class AlarmService : ObjectModelObject, IInstrumentAlarmService
    {
        public event System.EventHandler<EventArgs<MessageEntry>> AlarmAdded;
        public event System.EventHandler<EventArgs<int>> AlarmRemoved;
        public event System.EventHandler<System.EventArgs> Cleared;

        MessageEntry GetEntry(int id)
        {
            // Looks up the entry by id on the underlying message list at the moment the event
            // fires, then converts it with MessageEntryHelper.
            IMessageListEntry me = ((IMessageList)OMObject).get_ItemByID(id);
            return MessageEntryHelper.ConvertMessageEntry(me);
        }

        void OnMessageListEntryAdded(int id)
        {
            // With no subscribers nothing is looked up, so the list is read only when someone is
            // listening.
            if (AlarmAdded != null)
            {
                AlarmAdded(this, new EventArgs<MessageEntry>(GetEntry(id)));
            }
        }

        void OnMessageListEntryRetracted(int id)
        {
            if (AlarmRemoved != null)
            {
                // Removal passes on only the id; no lookup is made.
                AlarmRemoved(this, new EventArgs<int>(id));
            }
        }

        void OnMessageListEmptied()
        {
            if (Cleared != null)
            {
                Cleared(this, System.EventArgs.Empty);
            }
        }
    }
}
