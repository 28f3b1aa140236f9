/*
 * Empty request that opens a session; the assigned ID comes back in SessionBeginResponse.
 */
namespace Raldano.Rpc
{
    public class SessionBeginRequest
    {
    }
}
