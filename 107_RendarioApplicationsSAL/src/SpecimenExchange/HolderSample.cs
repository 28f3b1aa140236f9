namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Sample entry; IsActive is kept by HolderSampleList.SetActiveSample.
    /// </summary>
    public class HolderSample : IHolderSample
    {
        public SampleTrackingType SampleTrackingType { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// is this out object active
        /// </summary>
        public bool IsActive { get; set; }
    }
}
