namespace MLWS.Models
{
    /// <summary>
    /// Planar orientation request parameters, sent as given.
    /// </summary>
    public class PlanarOrientation
    {
    }
}
