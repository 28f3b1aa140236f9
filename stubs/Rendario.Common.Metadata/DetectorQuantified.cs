// Stand-in for DetectorQuantified of the outside Rendario.Common.Metadata library: a detector that took part in an acquisition.
namespace Rendario.Common.Metadata
{
    public class DetectorQuantified
    {
        public string DetectorName { get; set; }

        public string DetectorType { get; set; }

        public CustomPropertiesQuantified CustomProperties { get; set; } = new CustomPropertiesQuantified();
    }
}
