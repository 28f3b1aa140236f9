/*
 * Holds a preset's name and display name alongside a calibration status text and flag, which raise
 * change notifications for binding. UpdateStatus is their only writer: it derives both from the
 * list of calibrated coordinate systems.
 */
using System.Collections.Generic;
using System.Windows;
using Rendario.Applications.Common.CalibrationsAccess;
using Prism.Mvvm;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection
{
    public class ReferenceCorrectionStatusDataModel : BindableBase
    {
        // --- BACK FIELDS ---
        private string status;
        private bool isCalibrated;

        // --- CONSTRUCTORS ---
        public ReferenceCorrectionStatusDataModel(string presetName, string presetDisplayName)
        {
            PresetName = presetName;
            PresetDisplayName = presetDisplayName;
        }

        // --- PROPERTIES ---
        public string PresetName { get; }
        public string PresetDisplayName { get; }
        public string Status
        {
            get { return status; }
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one.
            private set { SetProperty(ref status, value); }
        }
        public bool IsCalibrated
        {
            get { return isCalibrated; }
            private set { SetProperty(ref isCalibrated, value); }
        }

        // --- METHODS ---
        public void UpdateStatus(IEnumerable<CoordinateSystem> calibratedSystems)
        {
            // Joins each system's string form: systems A and B give "A, B". An empty sequence
            // gives an empty string, which yields "Not Calibrated" and IsCalibrated false.
            var status = string.Join(", ", calibratedSystems);
            if (string.IsNullOrEmpty(status))
            {
                IsCalibrated = false;
                Status = "Not Calibrated";
                return;
            }

            IsCalibrated = true;
            Status = status;
        }
    }
}
