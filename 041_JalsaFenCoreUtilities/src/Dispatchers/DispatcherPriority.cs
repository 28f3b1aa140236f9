namespace JalsaFen.Core.Utilities.Dispatchers
{
    /// <summary>
    /// Order in which a dispatcher runs queued work: higher first.
    /// </summary>
    public enum DispatcherPriority
    {
        ApplicationIdle,
        Normal,
        Render,
        High
    }
}
