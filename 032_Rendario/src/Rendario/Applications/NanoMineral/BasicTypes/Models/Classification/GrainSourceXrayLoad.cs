namespace Rendario.Applications.NanoMineral.BasicTypes.Models.Classification
{
    /// <summary>
    /// Which X-ray acquisitions a grain's points are taken from.
    /// </summary>
    public enum GrainSourceXrayLoad
    {
        All,
        LongAcquisitionOnly,
        ShortAcquisitionOnly
    }
}
