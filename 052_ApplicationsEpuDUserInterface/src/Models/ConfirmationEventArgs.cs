namespace Applications.EpuD.UserInterface.Models
{
    using System;

    /// <summary>
    ///     Asks the user interface to confirm a step; the step goes on only when <see cref="Confirmed" /> is set.
    /// </summary>
    public class ConfirmationEventArgs : EventArgs
    {
        public bool Confirmed { get; set; }
    }
}
