namespace Applications.EpuD.UserInterface.Models
{
    /// <summary>
    ///     The settings of an EPU-D session as the user edits them.
    /// </summary>
    public class SessionData
    {
        public string Name { get; set; }

        public string OutputFolder { get; set; }

        public bool IsBatchAcquisitionSession { get; set; }

        public string EmailRecipients { get; set; }
    }
}
