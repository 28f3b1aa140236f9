// Stands in for the message list of the xT server's object model: the server posts its messages (alarms, warnings,
// notes) to it, retracts them by id or empties it, and the list tells its listeners of each of these.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class MessageListObject : MessageList
    {
        private const int NoSuchEntry = unchecked((int)0x80070490);
        private readonly Dictionary<int, MessageEntry> entries = new Dictionary<int, MessageEntry>();

        public event System.Action<int> OnEntryAdded;

        public event System.Action<int> OnEntryRetracted;

        public event System.Action OnEmptied;

        public MessageEntry get_ItemByID(int id)
        {
            lock (entries)
            {
                if (entries.TryGetValue(id, out var entry))
                {
                    return entry;
                }
            }

            throw new COMException($"The message list holds no entry {id}", NoSuchEntry);
        }

        public void Post(MessageEntryObject entry)
        {
            lock (entries)
            {
                entries[entry.ID] = entry;
            }

            OnEntryAdded?.Invoke(entry.ID);
        }

        public void Retract(int id)
        {
            bool removed;
            lock (entries)
            {
                removed = entries.Remove(id);
            }

            if (removed)
            {
                OnEntryRetracted?.Invoke(id);
            }
        }

        public void Empty()
        {
            lock (entries)
            {
                entries.Clear();
            }

            OnEmptied?.Invoke();
        }
    }
}
