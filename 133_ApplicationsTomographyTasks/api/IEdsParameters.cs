// Added: the EDS settings of an acquisition, written from their callers: whether EDS maps are acquired, and which
// quantifications Velox computes from them.
namespace Applications.Tomography.Tasks.Data
{
    public interface IEdsParameters
    {
        bool EnableEds { get; }
        bool AtomicPercentQuantification { get; }
        bool DeconvolutedQuantification { get; }
        bool IntegratedQuantification { get; }
        bool WeightPercentQuantification { get; }
    }
}
