/*
 * Controls an energy filter: adjust and drift-tube voltages, prism energy shift, high-tension
 * offset and slit width as settable values, plus aperture selection by name, mode and status. The
 * prism shift, the offset and the slit width each have a range getter in two forms, one with out
 * parameters and one returning RangeData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IEnergyFilter
    {
        double AdjustVoltage { get; set; }
        double DriftTubeVoltage { get; set; }
        bool IsDriftTubeSupported { get; }
        IEnergyFilterDriftTubeSettings[] DriftTubeSettings { get; }
        string[] SupportedApertures { get; }
        /// <summary>
        /// Apertures are read and chosen by name, and SupportedApertures holds the names that can
        /// be passed to SelectAperture.
        /// </summary>
        string GetSelectedApertureName();
        void SelectAperture(string name);
        double PrismEnergyShift { get; set; }
        void GetPrismEnergyShiftRange(out double min, out double max);
        RangeData<double> GetPrismEnergyShiftRange();
        EnergyFilterMode[] SupportedModes { get; }
        EnergyFilterMode Mode { get; set; }
        double HighTensionOffset { get; set; }
        void GetHighTensionOffsetRange(out double min, out double max);
        RangeData<double> GetHighTensionOffsetRange();
        string Name { get; }
        EnergyFilterType Type { get; }
        EnergyFilterStatus Status { get; }
        bool IsPropertySupported(EnergyFilterProperty prop);
        bool IsSlitAvailable { get; }
        /// <summary>
        /// Slit insertion can be set through this property or through InsertSlit and RetractSlit.
        /// </summary>
        bool IsSlitInserted { get; set; }
        void InsertSlit();
        void RetractSlit();
        double SlitWidth { get; set; }
        void GetSlitWidthRange(out double min, out double max);
        RangeData<double> GetSlitWidthRange();
    }
}
