// Stand-in for Range of the outside Rendario.Imaging.Common library: the scan range that IScanAlignments holds. Its callers read and write it whole and call no member of it.
namespace Rendario.Imaging.Common
{
    public struct Range
    {
    }
}
