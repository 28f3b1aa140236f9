/*
 * Supplies a raw image and an optional rectangle that bounds statistics.
 */
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.SharedObjects
{
    internal interface IImageStatisticsInput
    {
        Rectangle? StatisticsArea { get; }
        RawImage RawImage { get; }
    }
}
