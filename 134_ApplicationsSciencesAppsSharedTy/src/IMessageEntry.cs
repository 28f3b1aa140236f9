/*
 * Describes a timestamped message with severity, caption and text, and raises property change
 * notifications so bound views can follow updates.
 */
using Rendario.Applications.Common.Services;

using System;
using System.ComponentModel;

namespace Applications.SciencesAppsShared.Types
{
    public interface IMessageEntry: INotifyPropertyChanged
    {
        MessageSeverity Severity { get; }
        string Caption { get; }
        string Message { get; }
        DateTime TimeStamp { get; }
    }
}
