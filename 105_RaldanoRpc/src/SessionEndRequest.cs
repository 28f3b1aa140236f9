/*
 * Request to end the session named by SessionId.
 */
namespace Raldano.Rpc
{
    public class SessionEndRequest
    {
        public string SessionId { get; set; }
    }
}
