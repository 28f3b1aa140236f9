namespace Rendario.SharedObjects
{
    /// <summary>
    /// Selects nanoprobe or microprobe operation.
    /// </summary>
    public enum ProbeMode
    {
        NanoProbe,
        MicroProbe,

        // Other spellings that callers use for the same modes.
        Nanoprobe = NanoProbe,
        Nano = NanoProbe,
        Microprobe = MicroProbe,
        EfficientTruncated = MicroProbe,

        // Probe modes that the offline optics rules set for TEM and STEM.
        Parallel,
        Convergent,
    }
}
