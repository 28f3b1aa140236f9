namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces
{
    using System;
    using System.Collections.Generic;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants;
    using Applications.SciencesAppsShared.Types.Enums;

    /// <summary>
    /// Common properties and methods for Fractionating Camera model
    /// </summary>
    public interface ITFSFractionatingCamera : IFractionatingCamera
    {
        /// <summary>
        /// Occurs when the dose calculation leader has changed
        /// </summary>
        event EventHandler<Rendario.EventArgs<DoseCalculationLeader>> DoseCalculationLeaderChanged;

        /// <summary>
        /// Occurs when the direct detection camera mode has changed
        /// </summary>
        event EventHandler<Rendario.EventArgs<DirectDetectionCameraMode>> DirectDetectionCameraModeChanged;

        /// <summary>
        /// Occurs when the fraction type has changed
        /// </summary>
        event EventHandler<Rendario.EventArgs<FractionsEnum>> FractionTypeChanged;

        /// <summary>
        /// Gets the available fractions.
        /// </summary>
        IReadOnlyCollection<FractionsEnum> AvailableFractionsType { get; }

        /// <summary>
        /// Gets the dose values to select from
        /// </summary>
        IReadOnlyCollection<double> DoseValueList { get; }

        /// <summary>
        /// Gets the dose
        /// </summary>
        double? Dose { get; }

        /// <summary>
        /// Gets the current dose calculation leader.
        /// </summary>
        DoseCalculationLeader CurrentDoseCalculationLeader { get; }

        /// <summary>
        /// Gets the measured dose rate if it has been measured.
        /// </summary>
        MeasuredDoseRateValue MeasuredDoseRate { get; }
        
        /// <summary>
        /// Gets a value indicating whether this instance is align integrated image supported
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is align integrated image supported; otherwise, <c>false</c>.
        /// </value>
        bool IsAlignIntegratedImageSupported { get; }

        /// <summary>
        /// Handles the fractions type change.
        /// </summary>
        /// <param name="newFractionsType">The new fractions type.</param>
        void HandleFractionsTypeChange(FractionsEnum newFractionsType);

        /// <summary>
        /// Handles the drift correction change.
        /// </summary>
        /// <param name="newDriftCorrection">if set to <c>true</c> [new drift correction].</param>
        void HandleDriftCorrectionChange(bool newDriftCorrection);

        /// <summary>
        /// Handles the dose change.
        /// </summary>
        /// <param name="newDose">The new dose.</param>
        void HandleDoseChange(double newDose);

        /// <summary>
        /// Updates the measured dose rate.
        /// </summary>
        /// <param name="measuredDoseRateValue">The measured dose rate value.</param>
        void UpdateMeasuredDoseRateValue(MeasuredDoseRateValue measuredDoseRateValue);

        /// <summary>
        /// Clears the measured dose rate.
        /// </summary>
        void ClearMeasuredDoseRate();

        /// <summary>
        /// Switches the dose calculation leader.
        /// </summary>
        void SwitchDoseCalculationLeader();

        /// <summary>
        /// Handles the number of fractions change is below min limit.
        /// </summary>
        void OnNumberOfFractionsRevisedBelowMinLimit(string message = null);
    }
}
