// Nano.Utils.Common.QSUtils: parses a chemical formula such as "Ca5(PO4)3F" into the weight
// percentage of each element.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nano.Utils.Common.QSUtils
{
    public class ChemicalFormulaParser
    {
        /// <summary>
        /// Atoms of each element per formula unit.
        /// </summary>
        public Dictionary<QSElement, double> ParseAtomCounts(string formula)
        {
            // ParseGroup stops at the end of the text or at a ')'. Stopping early here means a ')'
            // with no matching '(', which the check below reports.
            var position = 0;
            var counts = ParseGroup(formula, ref position);
            if (position != formula.Length)
                throw new FormatException($"Unexpected '{formula[position]}' in formula '{formula}'");

            return counts;
        }

        /// <summary>
        /// Weight percentage (0-100) of each element.
        /// </summary>
        public Dictionary<QSElement, double> ParseWeightPercentage(string formula)
        {
            var counts = ParseAtomCounts(formula);
            // Molar mass of one formula unit. For H2O that is 2 × 1.008 + 15.999 = 18.015.
            var totalMass = counts.Sum(kvp => kvp.Key.AtomicWeight * kvp.Value);
            // An empty or all-whitespace formula yields no counts, so its mass is 0 and it is
            // rejected here.
            if (totalMass <= 0)
                throw new FormatException($"Formula '{formula}' holds no elements");

            // For H2O: H = 100 × 2.016 / 18.015 ≈ 11.19 and O ≈ 88.81. The values always sum to
            // 100 apart from rounding.
            return counts.ToDictionary(kvp => kvp.Key, kvp => 100.0 * kvp.Key.AtomicWeight * kvp.Value / totalMass);
        }

        private static Dictionary<QSElement, double> ParseGroup(string formula, ref int position)
        {
            var counts = new Dictionary<QSElement, double>();
            while (position < formula.Length && formula[position] != ')')
            {
                var c = formula[position];
                Dictionary<QSElement, double> part;
                if (c == '(')
                {
                    position++;
                    // Recurses into the bracket and returns at its ')' or at the end of the text.
                    // Reaching the end means the ')' was missing.
                    part = ParseGroup(formula, ref position);
                    if (position >= formula.Length)
                        throw new FormatException($"Missing ')' in formula '{formula}'");
                    // Steps past the ')' so that a following number multiplies the whole bracket.
                    position++;
                }
                else if (char.IsUpper(c))
                {
                    // A symbol is one uppercase letter followed by any lowercase letters. An
                    // unknown symbol throws an ArgumentException from the periodic table, not a
                    // FormatException.
                    var start = position++;
                    while (position < formula.Length && char.IsLower(formula[position]))
                        position++;
                    part = new Dictionary<QSElement, double> { { QSPeriodicTable.GetElement(formula.Substring(start, position - start)), 1 } };
                }
                else if (char.IsWhiteSpace(c))
                {
                    position++;
                    // Whitespace is skipped only where a new part may start. In "H 2", H takes a
                    // multiplier of 1, and then the '2' is rejected as unexpected.
                    continue;
                }
                else
                {
                    throw new FormatException($"Unexpected '{c}' in formula '{formula}'");
                }

                // The number multiplies the whole part. In "Ca5(PO4)3F", the bracket gives P 1 and
                // O 4, and ×3 turns these into P 3 and O 12, beside Ca 5 and F 1.
                var multiplier = ParseNumber(formula, ref position);
                foreach (var kvp in part)
                {
                    // A missing key yields 0, so repeated elements add up: "CH3COOH" gives C 2, H
                    // 4, O 2. Keys are the table's single QSElement instances, compared by
                    // reference.
                    counts.TryGetValue(kvp.Key, out var existing);
                    counts[kvp.Key] = existing + kvp.Value * multiplier;
                }
            }

            return counts;
        }

        private static double ParseNumber(string formula, ref int position)
        {
            var start = position;
            while (position < formula.Length && (char.IsDigit(formula[position]) || formula[position] == '.'))
                position++;

            // No digits means a count of 1. Decimal counts such as "Fe0.5" are read with the
            // invariant culture. A malformed run such as "1.2.3" throws from double.Parse.
            return position == start
                ? 1
                : double.Parse(formula.Substring(start, position - start), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
