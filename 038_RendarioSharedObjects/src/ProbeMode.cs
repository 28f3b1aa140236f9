namespace Rendario.SharedObjects
{
    /// <summary>
    /// Selects nanoprobe or microprobe operation.
    /// </summary>
    public enum ProbeMode
    {
        NanoProbe,
        MicroProbe,
        Parallel,
        Convergent
    } 
}
