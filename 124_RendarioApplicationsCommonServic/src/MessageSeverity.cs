namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// How much attention a reported message asks for, from least to most.
    /// </summary>
    public enum MessageSeverity
    {
        Information,
        Message,
        Notification,
        Error
    }
}
