using Rendario.Applications.Common.Omp.Interface;
using System;

namespace JalsaFen.VallaRex.Interfaces
{
    /// <summary>
    /// Interactor for Gun lens information and manipulation.
    /// </summary>
    public interface IGunLensInteractor
    {
        /// <summary>
        /// Triggered when there is a change in row value of Gunlens.
        /// </summary>
        event EventHandler<EventArgs> GunlensSettingChanged;

        /// <summary>
        /// Obtains Gunlens settings (both coarse and fine).
        /// </summary>
        /// <returns></returns>
        GunLens GetGunLens();

        /// <summary>
        /// Sets Gunlens settings row value (both coarse and fine).
        /// </summary>
        /// <param name="gunlens"></param>
        void SetGunLens(GunLens gunlens);

        /// <summary>
        /// Returns if fine gunlens settings are available.
        /// </summary>
        /// <returns></returns>
        bool IsFineGunLensAvailable();
    }
}
