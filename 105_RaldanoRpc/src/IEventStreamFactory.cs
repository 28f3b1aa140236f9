using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
    /// <summary>Opens the streams on which a channel receives event invocations.</summary>
    internal interface IEventStreamFactory
    {
        AsyncEventStream CreateAsyncEventStream();

        SyncEventStream CreateSyncEventStream();
    }
}
