// Stands in for an entry of the xT server's message list: what the message says, where it comes from and when.
using System;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class MessageEntryObject : MessageEntry
    {
        public MessageEntryObject(int id, enMessageListEntryType type, string description, string source)
        {
            ID = id;
            Type = type;
            Description = description;
            Source = source;
            Time = DateTime.Now;
            TimeStamp = Time.ToString("o");
        }

        public int ID { get; }

        public enMessageListEntryType Type { get; }

        public string Description { get; }

        public string Source { get; }

        public string InterfaceName { get; set; }

        public int hr { get; set; }

        public DateTime Time { get; }

        public string TimeStamp { get; }
    }
}
