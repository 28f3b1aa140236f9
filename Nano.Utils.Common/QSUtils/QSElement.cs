// Nano.Utils.Common.QSUtils: one element of the periodic table with its characteristic X-ray line
// energies, as the spectrum alignment and BSE calculations read them.
using System.Collections.Generic;

namespace Nano.Utils.Common.QSUtils
{
    /// <summary>
    /// An X-ray emission line energy in eV; NaN where the element has no such line.
    /// </summary>
    public interface ILine
    {
        double DefaultValue { get; }
    }

    public sealed class QSElement
    {
        public QSElement(int atomicNumber, string symbol, double atomicWeight, XrayEnergy energy)
        {
            AtomicNumber = atomicNumber;
            Symbol = symbol;
            AtomicWeight = atomicWeight;
            Energy = energy;
        }

        public int AtomicNumber { get; }
        public string Symbol { get; }
        public double AtomicWeight { get; }
        public XrayEnergy Energy { get; }

        public override string ToString() => Symbol;

        /// <summary>
        /// The alpha-1 energies of the K, L and M series, in eV.
        /// </summary>
        public sealed class XrayEnergy
        {
            public enum ElementLine
            {
                k,
                l,
                m
            }

            private readonly Dictionary<ElementLine, Line> _lines = new Dictionary<ElementLine, Line>();

            public XrayEnergy(double kEv, double lEv, double mEv)
            {
                _lines[ElementLine.k] = new Line(kEv);
                _lines[ElementLine.l] = new Line(lEv);
                _lines[ElementLine.m] = new Line(mEv);
            }

            public ILine GetEnergies(ElementLine line) => _lines[line];

            private sealed class Line : ILine
            {
                public Line(double value)
                {
                    DefaultValue = value;
                }

                public double DefaultValue { get; }
            }
        }
    }
}
