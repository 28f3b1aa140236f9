namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// How the task of a <see cref="TaskHistoryItem"/> ended; NotRun until it has run.
    /// </summary>
    public enum CompletionType
    {
        NotRun
    }
}
