// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
// The upper-case names that the STEM detector code uses stand for the same polarities as the others.
namespace Rendario.Applications.SAL.Imaging
{
    public enum Polarity
    {
        Positive,
        Negative,
        POSITIVE = Positive,
        NEGATIVE = Negative
    }
}
