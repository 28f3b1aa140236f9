// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by UbsCorrection.</summary>
    public interface IUbsCorrection
    {
        bool Enabled { get; set; }
        DCSCorrectionTable GetCorrectionTable();
        void SetCorrectionTable(double[] xCorrections, double[] yCorrections, double[] xCorrectionPeriods, double[] yCorrectionPeriods);
        Time UpdatePeriod { get; set; }
        double XCorrectionOffset { get; set; }
        double XCorrectionPhase { get; set; }
        double XCorrectionScalar { get; set; }
        double YCorrectionOffset { get; set; }
        double YCorrectionPhase { get; set; }
        double YCorrectionScalar { get; set; }
    }
}
