/*
 * Negates both dimensions by subtracting from SizeF.Empty, so (3, 4) becomes (-3, -4).
 */
using System.Drawing;

namespace Applications.SciencesAppsShared.Sequencer.Extensions
{
    public static class SizeExtensions
    {
        public static SizeF Negate(this SizeF value)
        {
            return SizeF.Subtract(SizeF.Empty, value);
        }
    }
}
