namespace Raldano.Rpc
{
    static class SessionStatusUpdateHelper
    {
        /// <summary>
        /// A session status update is either fundamental, having a non-zero update id,
        /// or a confirmation, having a zero update id. A confirmation does not need to be an
        /// fundamentally processed, it just serves to confirm the receipt of the other side's update.
        /// </summary>
        /// <returns>True if the update is fundamental, false otherwise.</returns>
        public static bool IsFundamental(this Grpc.SessionStatusUpdate grpcSessionStatusUpdate)
        {
            return grpcSessionStatusUpdate.SessionStatusUpdateId != 0;
        }

        /// <summary>
        /// The exact complement of IsFundamental, so every update is either one or the other.
        /// </summary>
        public static bool IsConfirmation(this Grpc.SessionStatusUpdate grpcSessionStatusUpdate)
        {
            return grpcSessionStatusUpdate.SessionStatusUpdateId == 0;
        }
    }
}
