// Stand-in for the prefix arithmetic of the outside Rendario.Common.Types library.
using System;

namespace Rendario.Common.Types
{
    public static class SIPrefixExtensions
    {
        /// <summary>
        /// The factor that the prefix stands for, e.g. 1e-3 for milli.
        /// </summary>
        public static double Factor(this SIPrefix prefix)
        {
            return Math.Pow(10.0, (int)prefix);
        }

        /// <summary>
        /// The symbol written before the unit, e.g. "m" for milli.
        /// </summary>
        public static string Symbol(this SIPrefix prefix)
        {
            switch (prefix)
            {
                case SIPrefix.pico: return "p";
                case SIPrefix.nano: return "n";
                case SIPrefix.micro: return "µ";
                case SIPrefix.milli: return "m";
                case SIPrefix.kilo: return "k";
                case SIPrefix.mega: return "M";
                case SIPrefix.giga: return "G";
                default: return string.Empty;
            }
        }
    }
}
