// Stands in for PatternImagePositionDataAccess of the microscope server's Rendario.XT.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.

namespace Rendario.XT.Imaging.gen
{
    public interface PatternImagePositionDataAccess
    {
        System.IntPtr GetData(int offset);
    }
}
