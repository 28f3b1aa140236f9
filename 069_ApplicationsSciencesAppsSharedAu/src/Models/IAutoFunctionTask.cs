using System;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    /// <summary>
    /// An auto-function as its screens run it: set up with a preset's settings, started, stopped while it runs, each
    /// change of its state told.
    /// </summary>
    public interface IAutoFunctionTask
    {
        event EventHandler<AutoFunctionTaskStateChangedEventArgs> StateChanged;

        AutoFunctionTaskState State { get; }

        bool CanStop { get; }

        void SetMicroscopeSettings(string presetName, MicroscopeSettings microscopeSettings);

        void Start();

        void Stop();
    }
}
