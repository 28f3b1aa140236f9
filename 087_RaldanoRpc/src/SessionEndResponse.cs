/*
 * Result of ending a session, holding only optional error data.
 */
namespace Raldano.Rpc
{
    public class SessionEndResponse
    {
        public ErrorData ErrorData { get; set; }
    }
}
