/*
 * Result of opening a session: success exactly when ErrorData is null, together with the assigned
 * session ID.
 */
namespace Raldano.Rpc
{
    public class SessionBeginResponse
    {
        public bool IsSuccess => ErrorData == null;
        public bool IsFailure => !IsSuccess;
        public string AssignedSessionId { get; set; }
        public ErrorData ErrorData { get; set; }
    }
}
