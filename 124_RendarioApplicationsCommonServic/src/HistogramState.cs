namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The state of an image histogram service, kept apart from the user's settings.
    /// </summary>
    public class HistogramState
    {
    }
}
