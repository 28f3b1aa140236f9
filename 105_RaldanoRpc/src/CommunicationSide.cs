namespace Raldano.Rpc
{
    /// <summary>The side of an exchange that a log entry is written on.</summary>
    internal enum CommunicationSide
    {
        Client,
        Service
    }
}
