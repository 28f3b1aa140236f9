/*
 * Position states, each translated by name to the gRPC status enum.
 */
namespace Maps.Grpc.Monitor.Models
{
    public enum BatchPositionStatus
    {
        NotSpecified = 0,
        Initialized = 1,
        Refined = 2,
        Failed = 3,
        Acquired = 4,
    }
}
