/*
 * Converts an instrument message entry into the SAL MessageEntry by copying its descriptive fields
 * and folding the instrument's entry types into four categories.
 */
namespace Rendario.Applications.SAL.InstrumentServices
{
	internal class MessageEntryHelper
	{
		public static MessageEntry ConvertMessageEntry(xTInstrument.MessageEntry me)
		{
			MessageEntry ret = new MessageEntry();
			ret.Description = me.Description;
			ret.Hr = me.hr;
			ret.Id = me.ID;
			ret.InterfaceName = me.InterfaceName;
			ret.Source = me.Source;
			ret.Time = me.Time;
			ret.TimeStamp = me.TimeStamp;

			// Alarm and non-alarm variants of the same level map to one category. MLET_UNKNOWN is
			// grouped with the errors as Alarm, and MLET_TIMESTEP is grouped with the milestones.
			xTInstrument.enMessageListEntryType messageType = me.Type;
			switch (messageType)
			{
				case xTInstrument.enMessageListEntryType.MLET_INFO:
				case xTInstrument.enMessageListEntryType.MLET_ALARM_INFO:
					ret.EntryType = MessageEntryType.Info;
					break;
				case xTInstrument.enMessageListEntryType.MLET_WARNING:
				case xTInstrument.enMessageListEntryType.MLET_ALARM_WARNING:
					ret.EntryType = MessageEntryType.Warning;
					break;
				case xTInstrument.enMessageListEntryType.MLET_STATUS_MILESTONE_INJECTED:
				case xTInstrument.enMessageListEntryType.MLET_ALARM_MILESTONE:
				case xTInstrument.enMessageListEntryType.MLET_TIMESTEP:
					ret.EntryType = MessageEntryType.Milestone;
					break;
				case xTInstrument.enMessageListEntryType.MLET_ERROR:
				case xTInstrument.enMessageListEntryType.MLET_ALARM_ERROR:
				case xTInstrument.enMessageListEntryType.MLET_UNKNOWN:
					ret.EntryType = MessageEntryType.Alarm;
					break;
				default:
					// Any other type gets the enumeration's default value rather than raising an
					// exception.
					ret.EntryType = default(MessageEntryType);
					break;
			}


			return ret;
		}
	}
}
