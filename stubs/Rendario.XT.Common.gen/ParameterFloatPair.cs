// Stands in for ParameterFloatPair of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.XT.Common.gen
{
    public interface ParameterFloatPair
    {
        void GetValue(out double firstValue, out double secondValue);

        void SetValue(double firstValue, double secondValue);
    }
}
