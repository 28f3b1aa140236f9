/*
 * Converts a generated message-list entry into the SAL MessageEntry, copying its fields and
 * folding the server's entry types into five SAL categories.
 */
using System;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.InstrumentServices
{
	internal class MessageEntryHelper
	{
		public static Rendario.Applications.SAL.MessageEntry ConvertMessageEntry(Rendario.XT.Instrument.gen.MessageEntry me)
		{
			// A new object is built on each call; the source entry is only read.
			Rendario.Applications.SAL.MessageEntry messageEntry = new Rendario.Applications.SAL.MessageEntry();
			messageEntry.Description = me.Description;
			messageEntry.Hr = me.hr;
			messageEntry.Id = me.ID;
			messageEntry.InterfaceName = me.InterfaceName;
			messageEntry.Source = me.Source;
			messageEntry.Time = me.Time;
			messageEntry.TimeStamp = me.TimeStamp;

			// Errors become Alarm and warnings become Warning. Info, debug and critical events
			// become Info, so enTypeCriticalEvent maps to Info and not to Critical. Critical
			// alerts, critical errors and operator calls become Critical, and any type not listed
			// falls to Unknown.
			switch (me.Type)
			{
				case enMessageListEntryType.enTypeError:
				case enMessageListEntryType.enTypeErrorAlert:
					messageEntry.EntryType = MessageEntryType.Alarm;
					break;
				case enMessageListEntryType.enTypeWarning:
				case enMessageListEntryType.enTypeWarningAlert:
					messageEntry.EntryType = MessageEntryType.Warning;
					break;
				case enMessageListEntryType.enTypeInfo:
				case enMessageListEntryType.enTypeDebug:
				case enMessageListEntryType.enTypeCriticalEvent:
					messageEntry.EntryType = MessageEntryType.Info;
					break;
				case enMessageListEntryType.enTypeCriticalAlert:
				case enMessageListEntryType.enTypeCriticalError:
				case enMessageListEntryType.enTypeOperatorCall:
					messageEntry.EntryType = MessageEntryType.Critical;
					break;
				default:
					messageEntry.EntryType = MessageEntryType.Unknown;
					break;
			}

			return messageEntry;
		}
	}
}
