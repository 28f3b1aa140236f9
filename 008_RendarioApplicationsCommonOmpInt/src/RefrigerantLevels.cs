/*
 * Refrigerant level locations: Column is zero and AutoLoader is one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum RefrigerantLevels
    {
        Column,
        AutoLoader,
    }
}
