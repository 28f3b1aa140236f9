namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The outcome of a specimen holder detection and the code read from the holder.
    /// </summary>
    public class SpecimenHolderDetectionResult
    {
        public SpecimenHolderDetectionStatus Status { get; set; }

        public string Code { get; set; }
    }
}
