namespace Applications.SciencesAppsShared.ShellWpf.Common.SingleInstance
{
    /// <summary>
    /// The question put to the user when the application is already running.
    /// </summary>
    public sealed class SingleInstanceQuestionArgs
    {
        public SingleInstanceQuestionArgs(string caption, string message)
        {
            Caption = caption;
            Message = message;
        }

        public string Caption { get; }

        public string Message { get; }
    }
}
