/*
 * High voltage states: On, the default value, or Off.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum HighVoltageState
    {
        On,
        Off,
    }
}
