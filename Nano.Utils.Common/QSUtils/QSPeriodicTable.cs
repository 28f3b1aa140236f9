// Nano.Utils.Common.QSUtils: the periodic table (Z 1 to 92) with standard atomic weights and the
// alpha-1 line energies of the K, L and M series (eV), and the backscatter coefficient of a
// compound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nano.Utils.Common.QSUtils
{
    public static class QSPeriodicTable
    {
        /// <summary>
        /// Sorted by atomic number with no gaps, so the index is Z − 1; GetElement(int) relies on
        /// this. NaN marks a series that this table gives no energy for.
        /// </summary>
        private static readonly QSElement[] Elements =
        {
            E(1, "H", 1.008, double.NaN, double.NaN, double.NaN),
            E(2, "He", 4.0026, double.NaN, double.NaN, double.NaN),
            E(3, "Li", 6.94, 54, double.NaN, double.NaN),
            E(4, "Be", 9.0122, 108, double.NaN, double.NaN),
            E(5, "B", 10.81, 183, double.NaN, double.NaN),
            E(6, "C", 12.011, 277, double.NaN, double.NaN),
            E(7, "N", 14.007, 392, double.NaN, double.NaN),
            E(8, "O", 15.999, 525, double.NaN, double.NaN),
            E(9, "F", 18.998, 677, double.NaN, double.NaN),
            E(10, "Ne", 20.18, 849, double.NaN, double.NaN),
            E(11, "Na", 22.99, 1041, double.NaN, double.NaN),
            E(12, "Mg", 24.305, 1254, double.NaN, double.NaN),
            E(13, "Al", 26.982, 1487, double.NaN, double.NaN),
            E(14, "Si", 28.085, 1740, double.NaN, double.NaN),
            E(15, "P", 30.974, 2013, double.NaN, double.NaN),
            E(16, "S", 32.06, 2307, double.NaN, double.NaN),
            E(17, "Cl", 35.45, 2622, double.NaN, double.NaN),
            E(18, "Ar", 39.948, 2957, double.NaN, double.NaN),
            E(19, "K", 39.098, 3313, double.NaN, double.NaN),
            E(20, "Ca", 40.078, 3691, 341, double.NaN),
            E(21, "Sc", 44.956, 4090, 395, double.NaN),
            E(22, "Ti", 47.867, 4510, 452, double.NaN),
            E(23, "V", 50.942, 4952, 511, double.NaN),
            E(24, "Cr", 51.996, 5414, 573, double.NaN),
            E(25, "Mn", 54.938, 5899, 637, double.NaN),
            E(26, "Fe", 55.845, 6404, 705, double.NaN),
            E(27, "Co", 58.933, 6930, 776, double.NaN),
            E(28, "Ni", 58.693, 7478, 852, double.NaN),
            E(29, "Cu", 63.546, 8048, 930, double.NaN),
            E(30, "Zn", 65.38, 8639, 1012, double.NaN),
            E(31, "Ga", 69.723, 9252, 1098, double.NaN),
            E(32, "Ge", 72.63, 9886, 1188, double.NaN),
            E(33, "As", 74.922, 10544, 1282, double.NaN),
            E(34, "Se", 78.971, 11222, 1379, double.NaN),
            E(35, "Br", 79.904, 11924, 1480, double.NaN),
            E(36, "Kr", 83.798, 12649, 1586, double.NaN),
            E(37, "Rb", 85.468, 13395, 1694, double.NaN),
            E(38, "Sr", 87.62, 14165, 1806, double.NaN),
            E(39, "Y", 88.906, 14958, 1922, double.NaN),
            E(40, "Zr", 91.224, 15775, 2042, double.NaN),
            E(41, "Nb", 92.906, 16615, 2166, double.NaN),
            E(42, "Mo", 95.95, 17479, 2293, double.NaN),
            E(43, "Tc", 98.0, 18367, 2424, double.NaN),
            E(44, "Ru", 101.07, 19279, 2558, double.NaN),
            E(45, "Rh", 102.91, 20216, 2697, double.NaN),
            E(46, "Pd", 106.42, 21177, 2838, double.NaN),
            E(47, "Ag", 107.87, 22163, 2984, double.NaN),
            E(48, "Cd", 112.41, 23174, 3133, double.NaN),
            E(49, "In", 114.82, 24210, 3287, double.NaN),
            E(50, "Sn", 118.71, 25271, 3444, double.NaN),
            E(51, "Sb", 121.76, double.NaN, 3605, double.NaN),
            E(52, "Te", 127.6, double.NaN, 3769, double.NaN),
            E(53, "I", 126.9, double.NaN, 3938, double.NaN),
            E(54, "Xe", 131.29, double.NaN, 4110, double.NaN),
            E(55, "Cs", 132.91, double.NaN, 4287, double.NaN),
            E(56, "Ba", 137.33, double.NaN, 4466, double.NaN),
            E(57, "La", 138.91, double.NaN, 4651, 833),
            E(58, "Ce", 140.12, double.NaN, 4840, 883),
            E(59, "Pr", 140.91, double.NaN, 5034, double.NaN),
            E(60, "Nd", 144.24, double.NaN, 5230, 978),
            E(61, "Pm", 145.0, double.NaN, double.NaN, double.NaN),
            E(62, "Sm", 150.36, double.NaN, 5636, double.NaN),
            E(63, "Eu", 151.96, double.NaN, 5846, double.NaN),
            E(64, "Gd", 157.25, double.NaN, 6057, double.NaN),
            E(65, "Tb", 158.93, double.NaN, double.NaN, double.NaN),
            E(66, "Dy", 162.5, double.NaN, 6495, double.NaN),
            E(67, "Ho", 164.93, double.NaN, double.NaN, double.NaN),
            E(68, "Er", 167.26, double.NaN, 6949, double.NaN),
            E(69, "Tm", 168.93, double.NaN, double.NaN, double.NaN),
            E(70, "Yb", 173.05, double.NaN, 7416, double.NaN),
            E(71, "Lu", 174.97, double.NaN, double.NaN, double.NaN),
            E(72, "Hf", 178.49, double.NaN, 7899, 1645),
            E(73, "Ta", 180.95, double.NaN, 8146, 1710),
            E(74, "W", 183.84, double.NaN, 8398, 1775),
            E(75, "Re", 186.21, double.NaN, 8652, double.NaN),
            E(76, "Os", 190.23, double.NaN, 8911, double.NaN),
            E(77, "Ir", 192.22, double.NaN, 9175, double.NaN),
            E(78, "Pt", 195.08, double.NaN, 9442, 2048),
            E(79, "Au", 196.97, double.NaN, 9713, 2120),
            E(80, "Hg", 200.59, double.NaN, 9989, 2195),
            E(81, "Tl", 204.38, double.NaN, 10268, double.NaN),
            E(82, "Pb", 207.2, double.NaN, 10551, 2342),
            E(83, "Bi", 208.98, double.NaN, 10839, 2419),
            E(84, "Po", 209.0, double.NaN, double.NaN, double.NaN),
            E(85, "At", 210.0, double.NaN, double.NaN, double.NaN),
            E(86, "Rn", 222.0, double.NaN, double.NaN, double.NaN),
            E(87, "Fr", 223.0, double.NaN, double.NaN, double.NaN),
            E(88, "Ra", 226.0, double.NaN, double.NaN, double.NaN),
            E(89, "Ac", 227.0, double.NaN, double.NaN, double.NaN),
            E(90, "Th", 232.04, double.NaN, 12968, 2996),
            E(91, "Pa", 231.04, double.NaN, double.NaN, double.NaN),
            E(92, "U", 238.03, double.NaN, 13615, 3171),
        };

        /// <summary>
        /// Lookup ignores case, so "FE" and "fe" both find Fe. ToDictionary would throw while the
        /// type is being initialised if two symbols matched when case is ignored.
        /// </summary>
        private static readonly Dictionary<string, QSElement> BySymbol =
            Elements.ToDictionary(e => e.Symbol, StringComparer.OrdinalIgnoreCase);

        private static QSElement E(int z, string symbol, double weight, double kEv, double lEv, double mEv)
            => new QSElement(z, symbol, weight, new QSElement.XrayEnergy(kEv, lEv, mEv));

        /// <summary>
        /// The elements in atomic-number order, from H at index 0 to U at index 91.
        /// </summary>
        public static IReadOnlyList<QSElement> AllElements => Elements;

        public static QSElement GetElement(int atomicNumber)
        {
            // Accepts Z from 1 up to the table's length (92). For example, 26 gives Elements[25],
            // which is Fe.
            if (atomicNumber < 1 || atomicNumber > Elements.Length)
                throw new ArgumentOutOfRangeException(nameof(atomicNumber), atomicNumber, "No element with this atomic number");

            return Elements[atomicNumber - 1];
        }

        public static QSElement GetElement(string symbol)
        {
            // The symbol is trimmed first, so " Fe " is found. A null symbol throws an
            // ArgumentException like any unknown symbol.
            if (symbol == null || !BySymbol.TryGetValue(symbol.Trim(), out var element))
                throw new ArgumentException($"Unknown element symbol '{symbol}'", nameof(symbol));

            return element;
        }

        /// <summary>
        /// Backscatter coefficient of a pure element (Reuter's fit), in [0,1].
        /// </summary>
        public static double GetBackscatterCoefficient(int atomicNumber)
        {
            // This method does no range check: any Z goes into the cubic polynomial.
            double z = atomicNumber;
            // For Fe (Z = 26): −0.0254 + 0.416 − 0.125736 + 0.014588 ≈ 0.2795.
            return -0.0254 + 0.016 * z - 1.86e-4 * z * z + 8.3e-7 * z * z * z;
        }

        /// <summary>
        /// Backscatter coefficient of a compound: the mass-weighted mean of its elements'
        /// coefficients. Keys are atomic numbers, values weight fractions or percentages (they are
        /// normalised).
        /// </summary>
        public static double GetCalibratedBackscatter(IDictionary<int, double> weightByAtomicNumber)
        {
            // Normalising by the sum means fractions and percentages give the same result. Keys
            // are atomic numbers, so ChemicalFormulaParser output, which is keyed by QSElement,
            // must be mapped through AtomicNumber before it is passed here.
            var total = weightByAtomicNumber.Values.Sum();
            // An empty map, or weights summing to zero or less, gives 0 instead of dividing by the
            // total.
            if (total <= 0)
                return 0;

            // For {26: 70, 8: 30}: 0.7 × 0.2795 + 0.3 × 0.0911 ≈ 0.223. Passing 0.7 and 0.3 gives
            // the same value.
            return weightByAtomicNumber.Sum(kvp => kvp.Value / total * GetBackscatterCoefficient(kvp.Key));
        }
    }
}
