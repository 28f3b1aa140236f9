namespace Raldano.Rpc
{
    /// <summary>A gate that reaches back to the objects that a client of a session serves.</summary>
    public interface IReverseCapableGate
    {
        IChannel GetReverseChannel(string sessionId);
    }
}
