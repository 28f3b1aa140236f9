/*
 * Builds and reads the gRPC metadata that tags a stream with its session id and, for event
 * streams, a stream id, and decides which RPC failures mean a stream simply stopped.
 */
using System.Linq;
using Grpc.Core;

namespace Raldano.Rpc.Grpc
{
    /// <summary>
    /// Names the session and event stream of a gRPC stream in its request headers, and reads them back.
    /// </summary>
    internal static class StreamHelper
    {
        /// <summary>
        /// Keys are lowercase, as gRPC metadata keys are.
        /// </summary>
        public const string SessionIdKey = "raldano-rpc-session-id";
        public const string EventStreamIdKey = "raldano-rpc-event-stream-id";

        public static Metadata ConstructMetadata(string sessionId)
        {
            return new Metadata { { SessionIdKey, sessionId } };
        }

        public static Metadata ConstructMetadata(string sessionId, int eventStreamId)
        {
            // The id travels as decimal text: 7 becomes "7" and is parsed back to 7.
            return new Metadata { { SessionIdKey, sessionId }, { EventStreamIdKey, eventStreamId.ToString() } };
        }

        public static string ExtractSessionIdFromMetadata(Metadata metadata)
        {
            // The first matching entry wins if the key repeats; a missing key yields null.
            var entry = metadata.FirstOrDefault(e => e.Key == SessionIdKey);
            if (entry == null)
            {
                throw new RpcException(new Status(StatusCode.InvalidArgument, "Session ID is missing in the stream metadata."));
            }
            return entry.Value;
        }

        public static int ExtractEventStreamIdFromMetadata(Metadata metadata)
        {
            var entry = metadata.FirstOrDefault(e => e.Key == EventStreamIdKey);
            if (entry == null || !int.TryParse(entry.Value, out var eventStreamId))
            {
                // An unparsable value such as "x" fails the same way as a missing one.
                throw new RpcException(new Status(StatusCode.InvalidArgument, "Event stream ID is missing or invalid in the stream metadata."));
            }
            return eventStreamId;
        }

        public static bool IsKnownStreamStopException(RpcException exception)
        {
            // Callers turn these two statuses into EventStreamClosedException rather than
            // TransportError.
            return exception.StatusCode == StatusCode.Cancelled || exception.StatusCode == StatusCode.Unavailable;
        }
    }
}
