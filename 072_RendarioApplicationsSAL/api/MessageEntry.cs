// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>An entry of the instrument's message list (an alarm, warning or note), as the access layer hands it on.</summary>
    [Serializable]
    public class MessageEntry
    {
        public int Id { get; set; }

        public MessageEntryType EntryType { get; set; }

        public string Description { get; set; }

        public string Source { get; set; }

        public string InterfaceName { get; set; }

        /// <summary>The result code the entry reports.</summary>
        public int Hr { get; set; }

        public DateTime Time { get; set; }

        public string TimeStamp { get; set; }
    }
}
