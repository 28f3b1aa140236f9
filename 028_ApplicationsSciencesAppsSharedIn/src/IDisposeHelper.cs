namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>
    /// Disposes objects that may or may not be disposable.
    /// </summary>
    public interface IDisposeHelper
    {
        void DisposeIfPossible(object instance);
    }
}
