namespace Applications.Epu.Businesslogic.License
{
    /// <summary>
    /// Tells whether multi-grid screening may be offered.
    /// </summary>
    public interface ICheckMultiGridAvailability
    {
        bool IsMultiGridAvailable { get; }
    }
}
