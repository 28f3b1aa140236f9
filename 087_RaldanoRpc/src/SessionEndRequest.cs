/*
 * Request to end a session, identified only by its id.
 */
namespace Raldano.Rpc
{
    public class SessionEndRequest
    {
        public string SessionId { get; set; }
    }
}
