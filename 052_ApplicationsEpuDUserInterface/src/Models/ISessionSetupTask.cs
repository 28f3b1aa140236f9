namespace Applications.EpuD.UserInterface.Models
{
    using System;

    /// <summary>
    ///     Sets up the EPU-D session: its settings, a new session and storing it as the current one.
    /// </summary>
    public interface ISessionSetupTask
    {
        SessionData SessionData { get; }

        event EventHandler<ConfirmationEventArgs> DiscardChangesUserInteractionRequested;

        event EventHandler SessionDataChanged;

        event EventHandler SessionDataStored;

        void Enter();

        void LoadSession();

        void CreateNewSession();

        void SaveSession();

        void SendTestEmail();

        void Invalidate();
    }
}
