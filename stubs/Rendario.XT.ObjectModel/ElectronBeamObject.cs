// Stands in for the electron beam of the xT server's object model: a node that holds the beam's items (high
// voltage, spot, beam on, ...) and estimates the probe current and diameter that a high voltage, spot and aperture
// give. Its plain probe model: the current doubles with each spot step from 1 pA at spot 1 and grows with the
// aperture area (a zero diameter counts as an open column); the diameter grows with the square root of the current.
using System;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class ElectronBeamObject : ObjectModelNode, IElectronBeam
    {
        private const double CurrentAtSpotOne = 1e-12;
        private const double MaxHighVoltage = 30000;

        public ElectronBeamObject(string name) : base(name)
        {
        }

        public double get_ExpectedBeamCurrent(double HV, double Spot, double ApertureDiameter)
        {
            double apertureFactor = ApertureDiameter > 0 ? Math.Pow(ApertureDiameter / 30e-6, 2) : 1;
            return CurrentAtSpotOne * Math.Pow(2, Spot - 1) * apertureFactor;
        }

        public double get_ExpectedBeamDiameter(double HV, double Spot, double ApertureDiameter)
        {
            return 1e-9 * Math.Sqrt(get_ExpectedBeamCurrent(HV, Spot, ApertureDiameter) / CurrentAtSpotOne);
        }

        public void IsValidTargetHV(double HV, out bool ValidHV)
        {
            ValidHV = HV >= 0 && HV <= MaxHighVoltage;
        }

        public void IsValidTargetWD(double wd, out bool ValidWD)
        {
            ValidWD = wd > 0;
        }

        public void UHRModeHVLimits(double HV, out double MaxHV, out double MinWD)
        {
            MaxHV = MaxHighVoltage;
            MinWD = 0;
        }

        public void UHRModeWDLimits(double wd, out double MaxHV, out double MinWD)
        {
            MaxHV = MaxHighVoltage;
            MinWD = 0;
        }
    }
}
