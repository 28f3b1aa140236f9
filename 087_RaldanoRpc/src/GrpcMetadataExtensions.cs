/*
 * Adds and reads the session, stream and event-stream identifiers carried in gRPC metadata. The
 * writers add entries to the passed Metadata instance and return that same instance, so calls can
 * be chained, as WithSessionIdAndStreamId does. The readers treat a missing session ID as an
 * error, while a missing stream ID simply yields null.
 */
namespace Raldano.Rpc
{
    using System.Globalization;
    using System.Linq;
    using Grpc.Core;
    using Raldano.Exceptions.Infrastructure;

    internal static class GrpcMetadataExtensions
    {
        public static Metadata WithSessionId(this Metadata grpcMetadata, string sessionId)
        {
            grpcMetadata.Add("raldano-rpc-session-id", sessionId);
            return grpcMetadata;
        }

        public static Metadata WithStreamId(this Metadata grpcMetadata, int streamId)
        {
            // Formatting with the invariant culture keeps the stored text plain digits, for
            // example 42 becomes "42".
            grpcMetadata.Add("raldano-rpc-stream-id", streamId.ToString(CultureInfo.InvariantCulture));
            return grpcMetadata;
        }

        public static Metadata WithSessionIdAndStreamId(this Metadata grpcMetadata, string sessionId, int streamId)
        {
            return grpcMetadata.WithSessionId(sessionId).WithStreamId(streamId);
        }

        public static Metadata WithEventStreamId(this Metadata grpcMetadata, int eventStreamId)
        {
            grpcMetadata.Add("raldano-rpc-event-stream-id", eventStreamId.ToString(CultureInfo.InvariantCulture));
            return grpcMetadata;
        }

        public static string GetSessionId(this Metadata grpcMetadata)
        {
            // Only the first entry with this key is used; any later duplicates are ignored.
            var sessionIdMetadataEntry = grpcMetadata.FirstOrDefault(e => e.Key == "raldano-rpc-session-id");
            if (sessionIdMetadataEntry == null)
            {
                throw new InfrastructureException("Session ID was not found in the stream metadata.");
            }

            return sessionIdMetadataEntry.Value;
        }

        public static int? GetStreamIdOrNull(this Metadata grpcMetadata)
        {
            var streamMetadataEntry = grpcMetadata.FirstOrDefault(e => e.Key == "raldano-rpc-stream-id");
            if (streamMetadataEntry == null)
            {
                // An absent stream ID is a normal case reported as null. A present but non-numeric
                // one throws below.
                return null;
            }

            if (!int.TryParse(streamMetadataEntry.Value, out var streamId))
            {
                throw new InfrastructureException(
                    "Stream ID '" + streamMetadataEntry.Value + "' contained in the stream metadata is invalid.");
            }

            return streamId;
        }
    }
}
