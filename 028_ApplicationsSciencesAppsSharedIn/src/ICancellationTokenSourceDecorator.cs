namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="CancellationTokenSourceDecorator"/>, as its callers use it.</summary>
    public interface ICancellationTokenSourceDecorator
    {
        CancellationTokenSource CancellationTokenSource { get; }
        event EventHandler CancellationRequested;
        void RequestCancellation();
        void Reset();
    }
}
