namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an rpc configuration option.
    /// </summary>
    public abstract class Option
    {
    }
}
