using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Interactivity
{
    /// <summary>
    /// A message that asks its listeners to confirm; a listener sets <see cref="Confirmed"/>.
    /// </summary>
    public class ConfirmationWithMessageEventArgs : EventArgs
    {
        public string Message { get; set; }

        public bool Confirmed { get; set; }
    }
}
