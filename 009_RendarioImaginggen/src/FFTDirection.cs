/*
 * Values for IFFT.Direction: FFTDirection_Forward is 0 and FFTDirection_Inverse is 1.
 */
using Rendario.Imaging.gen;

namespace Rendario.Imaging.gen
{
    public enum FFTDirection
    {
        FFTDirection_Forward,
        FFTDirection_Inverse
    }
}
