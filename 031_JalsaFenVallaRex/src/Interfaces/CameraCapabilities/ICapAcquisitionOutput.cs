namespace JalsaFen.VallaRex.Interfaces.CameraCapabilities
{
    /// <summary>
    /// The output of a camera acquisition, as the server hands it on.
    /// </summary>
    public interface ICapAcquisitionOutput
    {
        object Output { get; }
    }
}
