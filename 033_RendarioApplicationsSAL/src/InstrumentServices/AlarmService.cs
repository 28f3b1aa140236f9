/*
 * Relays changes in the instrument's message list as alarm events. Private handlers take the id of
 * an added or retracted entry, or an emptied notice, and raise one of three events: AlarmAdded
 * with a converted SAL entry, AlarmRemoved with the bare id, or Cleared.
 */
using Rendario.XT.Instrument.gen;
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public partial class AlarmService : ObjectModelObject, IInstrumentAlarmService
    {
        public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.MessageEntry>> AlarmAdded;

        public event EventHandler<Rendario.EventArgs<Int32>> AlarmRemoved;

        public event EventHandler<System.EventArgs> Cleared;

        private Rendario.Applications.SAL.MessageEntry GetEntry(Int32 id)
        {
            // Looks the entry up by id in the live message list and converts it, so subscribers
            // get a SAL MessageEntry instead of the generated type.
            MessageList ml = (MessageList)OMObject;
            Rendario.XT.Instrument.gen.MessageEntry me = ml.get_ItemByID(id);
            return MessageEntryHelper.ConvertMessageEntry(me);
        }

        private void OnMessageListEntryAdded(Int32 id)
        {
            // The entry is fetched and converted only when someone is subscribed.
            if (this.AlarmAdded != null)
                this.AlarmAdded(this, new EventArgs<Rendario.Applications.SAL.MessageEntry>(GetEntry(id)));
        }

        private void OnMessageListEntryRetracted(Int32 id)
        {
            if (this.AlarmRemoved != null)
                this.AlarmRemoved(this, new EventArgs<Int32>(id));
        }

        private void OnMessageListEmptied()
        {
            if (this.Cleared != null)
                this.Cleared(this, System.EventArgs.Empty);
        }
    }
}
