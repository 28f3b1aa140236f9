namespace Rendario.SharedObjects
{
    /// <summary>
    /// The unit of a physical coordinate.
    /// </summary>
    public enum Unit
    {
        Meter
    }
}
