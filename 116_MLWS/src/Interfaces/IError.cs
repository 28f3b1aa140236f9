namespace MLWS.Interfaces
{
    /// <summary>
    /// An answer of the server that a DELETE request returns.
    /// </summary>
    public interface IError
    {
    }
}
