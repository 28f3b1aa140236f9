/*
 * Declares a lookup of expected BSE values by chemical formula.
 */
using System;

namespace Nano.Math
{
    public interface ITheoreticalBseCurve
    {
        double GetExpectedBseValueForMaterial(string materialChemicalFormula);

    }
}
