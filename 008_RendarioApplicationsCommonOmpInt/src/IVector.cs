/*
 * Read-only 2D vector contract with components, polar angle, length, dot product and equality.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IVector
    {
        #region properties
        double Angle { get; }
        double Length { get; }
        double X { get; }
        double Y { get; }
        #endregion

        double Dot(IVector vector);
        bool IsEqual(IVector vector);
    }
}
