/*
 * Result of beginning a session; success means only that ErrorData is null, whatever the other
 * fields hold.
 */
namespace Raldano.Rpc
{
    public class SessionBeginResponse
    {
        public bool IsSuccess => ErrorData == null;
        public bool IsFailure => !IsSuccess;
        public string AssignedSessionId { get; set; }
        public bool IsRecoverySupported { get; set; }
        public ErrorData ErrorData { get; set; }
    }
}
