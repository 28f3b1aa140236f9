/*
 * Wraps an object-model action together with five child parameters, each named by joining
 * objectName and a fixed suffix with a dot. Start and StartAsync first push the TargetParameters
 * preset into those parameters and only then start the action through the base class.
 * ActualParameters reads the same five parameters back into a new ColumnPreset on every access.
 * TargetParameters must therefore be assigned before either start method is called.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ApplyColumnPreset : ObjectModelAction, IApplyColumnPreset
    {
        ObjectModelParameterFloat<Length> workingDistance;
        ObjectModelParameterFloat<Voltage> stageBias;
        ObjectModelParameterFloat spot;
        ObjectModelParameterFloat<Voltage> landingEnergy;
        ObjectModelParameterBoolean beamDecelerationModeOn;

        public ApplyColumnPreset(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {
            // For an objectName of "Col.Preset", string.Join gives "Col.Preset.WorkingDistance";
            // the other four parameters follow the same pattern.
            workingDistance = new ObjectModelParameterFloat<Length>(sessionInfo, string.Join(".", objectName, "WorkingDistance"));
            stageBias = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", objectName, "StageBias"));
            spot = new ObjectModelParameterFloat(sessionInfo, string.Join(".", objectName, "Spot"));
            landingEnergy = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", objectName, "LandingEnergy"));
            beamDecelerationModeOn = new ObjectModelParameterBoolean(sessionInfo, string.Join(".", objectName, "BeamDecelerationModeOn"));
        }

        public override void Start()
        {
            // ApplyParameters reads members of the preset without a null check, so
            // TargetParameters must be non-null here.
            ApplyParameters(TargetParameters);
            base.Start();
        }

        public override void StartAsync()
        {
            ApplyParameters(TargetParameters);
            base.StartAsync();
        }

        /// <summary>
        /// Its values reach the instrument only when Start or StartAsync runs.
        /// </summary>
        public ColumnPreset TargetParameters { get; set; }

        public ColumnPreset ActualParameters
        {
            get { return ReadParameters(); }
        }

        /// <summary>
        /// A preset member is written only when it is non-null and the parameter is available, so a
        /// partial preset changes just the values it supplies.
        /// </summary>
        private void ApplyParameters(ColumnPreset value)
        {
            if (value.WorkingDistance != null && workingDistance.IsAvailable)
            {
                workingDistance.ActualValue = value.WorkingDistance;
            }

            if (value.StageBias != null && stageBias.IsAvailable)
            {
                stageBias.ActualValue = value.StageBias;
            }

            if (value.Spot != null && spot.IsAvailable)
            {
                spot.ActualValue = value.Spot.Value;
            }

            if (value.LandingEnergy != null && landingEnergy.IsAvailable)
            {
                landingEnergy.ActualValue = value.LandingEnergy;
            }

            if (value.BeamDecelerationModeOn != null && beamDecelerationModeOn.IsAvailable)
            {
                beamDecelerationModeOn.ActualValue = value.BeamDecelerationModeOn.Value;
            }

        }

        /// <summary>
        /// Spot is read only when available and otherwise keeps the default of a new ColumnPreset;
        /// the other four are read directly.
        /// </summary>
        private ColumnPreset ReadParameters()
        {
            ColumnPreset preset = new ColumnPreset();
            preset.WorkingDistance = workingDistance.ActualValue;
            preset.StageBias = stageBias.ActualValue;
            if (spot.IsAvailable)
            {
                preset.Spot = spot.ActualValue;
            }

            preset.LandingEnergy = landingEnergy.ActualValue;
            preset.BeamDecelerationModeOn = beamDecelerationModeOn.ActualValue;
            return preset;
        }

    }
}
