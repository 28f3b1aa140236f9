/*
 * Drives a field emission source through state calls such as PowerUp, ColdStart, WarmStart,
 * Operate, StandBy and Stop, and reports its state and a StateChanged event. It also holds
 * settable currents, voltages and limits, gun lens access and the flashing interface.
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
    public interface IFieldEmissionSource
    {
        FieldEmissionSourceState State { get; }
        double EmissionCurrent { get; set; }
        /// <summary>
        /// Settable here, and it sits beside the BeamCurrent value below.
        /// </summary>
        bool IsBeamCurrentSupported { get; set; }
        double BeamCurrent { get; set; }
        double ExtractorLimit { get; set; }
        double ExtractorUserSetting { get; set; }
        double ExtractorVoltage { get; set; }
        double FilamentLimit { get; set; }
        double IGPCurrent { get; }
        event EventHandler<EventArgs> GunlensSettingChanged;
        event FieldEmissionSourceStateEventHandler StateChanged;
        void ColdStart();
        /// <summary>
        /// The gun lens is read and written as a GunLens object through two methods, not through a
        /// property.
        /// </summary>
        GunLens GetGunLens();
        void Operate();
        void PowerDown();
        void PowerUp();
        double RemainingStartTime { get; }
        void ServiceMode();
        void SetGunLens(GunLens gunlens);
        void StandBy();
        void Stop();
        double SuppressorVoltage { get; set; }
        void WarmStart();
        bool IsFineGunLensAvailable();
        IFegFlashing FegFlashing { get; }
        FegType TipType { get; }
    }
}
