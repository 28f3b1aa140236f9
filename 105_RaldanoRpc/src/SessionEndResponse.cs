/*
 * Result of ending a session, carrying only error data.
 */
namespace Raldano.Rpc
{
    public class SessionEndResponse
    {
        public ErrorData ErrorData { get; set; }
    }
}
