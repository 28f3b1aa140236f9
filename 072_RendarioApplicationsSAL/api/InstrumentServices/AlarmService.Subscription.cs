// Part of the alarm service that no part holds: its constructor, which hands the message list's added, retracted and
// emptied notifications of the object model to the service's handlers, when the message list is there.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public partial class AlarmService
    {
        internal AlarmService(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            if (IsAvailable)
            {
                var messageList = (MessageList)OMObject;
                messageList.OnEntryAdded += OnMessageListEntryAdded;
                messageList.OnEntryRetracted += OnMessageListEntryRetracted;
                messageList.OnEmptied += OnMessageListEmptied;
            }
        }
    }
}
