/*
 * Lists three ways of reducing complex data to a real value: magnitude, phase, or base-10 log of
 * magnitude, numbered 0, 1 and 2 in declared order.
 */
namespace Rendario.Imaging.gen.Pipeline
{
    public enum ComplexMode
    {
        CM_Magnitude,
        CM_Phase,
        CM_Log10Magnitude
    }
}
