/*
 * Readout modes numbered zero to two: Highspeed, Highquality, then AREA.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ReadoutMode
    {
        Highspeed,
        Highquality,
        AREA,
    }
}
