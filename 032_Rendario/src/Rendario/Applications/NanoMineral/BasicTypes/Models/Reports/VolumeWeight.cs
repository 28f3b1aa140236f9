namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Reports
{
    /// <summary>
    /// The area and weight of a mineral in a measurement.
    /// </summary>
    public class VolumeWeight
    {
        public double AreaMicronsSquare { get; set; }
        public double Weight { get; set; }
    }
}
