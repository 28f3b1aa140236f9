/*
 * Declares a factory that builds an IShiftSetter for a given ShiftSetterType.
 */
namespace Applications.Tomography.BusinessLogic.ShiftSetter
{
    public interface IShiftSetterFactory
    {
        IShiftSetter Create(ShiftSetterType type);
    }
}
