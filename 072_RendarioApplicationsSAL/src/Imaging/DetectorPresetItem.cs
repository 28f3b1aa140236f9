/*
 * Holds a search criteria value together with a detector preset; the constructor sets both fields
 * once, and read-only properties expose them.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using Rendario.Applications.SAL.Infrastructure;


    internal class DetectorPresetItem
    {
        private readonly SearchCriteria criteria;
        private readonly OMDetectorPreset preset;

        public DetectorPresetItem(SearchCriteria criteria, OMDetectorPreset preset)
        {
            this.criteria = criteria;
            this.preset = preset;
        }

        public SearchCriteria Criteria { get { return criteria; } }

        public OMDetectorPreset Preset { get { return preset; } }
    }
}
