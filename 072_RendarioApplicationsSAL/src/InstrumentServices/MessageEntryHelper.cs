/*
 * Converts a platform message-list entry into the SAL MessageEntry, copying its fields and folding
 * the platform entry types into SAL categories.
 */
using Rendario.Applications.SAL;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.InstrumentServices
{
    class MessageEntryHelper
    {
        public static MessageEntry ConvertMessageEntry(Rendario.XT.Instrument.gen.MessageEntry me)
        {
            // Fields are read through the IMessageListEntry interface; if the argument does not
            // implement it, this cast throws.
            var listEntry = (IMessageListEntry)me;
            var entry = new MessageEntry();
            entry.Description = listEntry.Description;
            entry.Hr = listEntry.hr;
            entry.Id = listEntry.ID;
            entry.InterfaceName = listEntry.InterfaceName;
            entry.Source = listEntry.Source;
            entry.Time = listEntry.Time;
            entry.TimeStamp = listEntry.TimeStamp;
            // The plain, Com and XT variants of a type share one SAL category; for example,
            // enMleTypeComWarning and enMleTypeXTWarning both become Warning. Violations become
            // DiagnosticMessage.
            switch (listEntry.Type)
            {
                case enMessageListEntryType.enMleTypeError:
                case enMessageListEntryType.enMleTypeXTError:
                    entry.EntryType = MessageEntryType.Error;
                    break;
                case enMessageListEntryType.enMleTypeInfo:
                case enMessageListEntryType.enMleTypeComInfo:
                    entry.EntryType = MessageEntryType.Info;
                    break;
                case enMessageListEntryType.enMleTypeWarning:
                case enMessageListEntryType.enMleTypeComWarning:
                case enMessageListEntryType.enMleTypeXTWarning:
                    entry.EntryType = MessageEntryType.Warning;
                    break;
                case enMessageListEntryType.enMleTypeViolation:
                case enMessageListEntryType.enMleTypeComViolation:
                case enMessageListEntryType.enMleTypeXTViolation:
                    entry.EntryType = MessageEntryType.DiagnosticMessage;
                    break;
                // Any type value not listed above yields Unknown rather than an exception.
                default:
                    entry.EntryType = MessageEntryType.Unknown;
                    break;
            }
            return entry;
        }
    }
}
