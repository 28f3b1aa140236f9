// Stands in for MessageEntry of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface MessageEntry
    {
        int ID { get; }

        enMessageListEntryType Type { get; }

        string Description { get; }

        string Source { get; }

        string InterfaceName { get; }

        int hr { get; }

        DateTime Time { get; }

        string TimeStamp { get; }
    }
}
