namespace Raldano.Rpc
{
    /// <summary>A channel whose service can call back objects served on the client side.</summary>
    public interface IReverseCapableChannel
    {
        IGate GetReverseGate();
    }
}
