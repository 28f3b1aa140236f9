namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>
    /// Disposes an object when it is disposable; null and other objects are left alone.
    /// </summary>
    public class DisposeHelper : IDisposeHelper
    {
        public void DisposeIfPossible(object instance)
        {
            (instance as IDisposable)?.Dispose();
        }
    }
}
