/*
 * Adds a single on/off fraction switch for the CetaF camera on top of the ZENVETO exposure
 * settings: on selects all 32 frames and off selects no fractions. The constructor subscribes to
 * the camera's fraction-type changes, so the switch is re-announced whenever the model changes the
 * fraction type.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Types.Enums;
using Rendario;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings
{
    public class CetaFExposureSettingsViewModel : ZENVETOExposureSettingsViewModel
    {
        public CetaFExposureSettingsViewModel(
            SynchronizationContext synchronizationContext,
            ICetaFCamera cetaFCamera,
            IInstrumentLockService lockService)
            : base(synchronizationContext, cetaFCamera, lockService)
        {
            CetaFCamera = cetaFCamera;

            DisposableAction(
                CetaFCamera,
                c => { c.FractionTypeChanged += OnFractionTypeChanged; },
                c => { c.FractionTypeChanged -= OnFractionTypeChanged; });
        }

        private ICetaFCamera CetaFCamera { get; }

        private void OnFractionTypeChanged(object sender, EventArgs<FractionsEnum> e)
        {
            // The event data is not used, because the getter rereads SelectedFractions.
            RaisePropertyChanged(@"IsFractionsSelected");
        }

        public bool IsFractionsSelected
        {
            // Any fraction value other than All32Frames reads as off, not only None.
            get => SelectedFractions == FractionsEnum.All32Frames;
            set => SelectedFractions = value
                                           ? FractionsEnum.All32Frames
                                           : FractionsEnum.None;
        }
    }
}
