/*
 * Runs a column-preset action. Before the action starts, each value the TargetParameters preset
 * supplies is written to the matching sub-parameter, and ActualParameters reads the current values
 * back into a new preset. The five sub-parameters are addressed under the action's own object
 * name. Synchronous and asynchronous starts both apply the preset first, so TargetParameters must
 * be assigned before either is called.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    class ApplyColumnPreset : ObjectModelAction, IApplyColumnPreset
    {
        ObjectModelParameterFloat<Length> workingDistance;
        ObjectModelParameterFloat<Voltage> stageBias;
        ObjectModelParameterFloat spot;
        ObjectModelParameterFloat<Voltage> landingEnergy;
        ObjectModelParameterBoolean beamDecelerationModeOn;

        public ApplyColumnPreset(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
            // Each sub-parameter lives under the action's name joined with a dot, so objectName
            // "A" gives "A.WorkingDistance", "A.StageBias" and so on.
            workingDistance = new ObjectModelParameterFloat<Length>(sessionInfo, string.Join(".", objectName, "WorkingDistance"));
            stageBias = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", objectName, "StageBias"));
            spot = new ObjectModelParameterFloat(sessionInfo, string.Join(".", objectName, "Spot"));            
            landingEnergy = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", objectName, "LandingEnergy"));
            beamDecelerationModeOn = new ObjectModelParameterBoolean(sessionInfo, string.Join(".", objectName, "BeamDecelerationModeOn"));
        }

        public override void Start()
        {
            // The preset is written before the base start, so the action runs with the requested
            // column values.
            ApplyParameters(TargetParameters);
            base.Start();
        }

        public override void StartAsync()
        {
            // Same order as Start: the preset is applied before the asynchronous start is issued.
            ApplyParameters(TargetParameters);
            base.StartAsync();
        }

        /// <summary>
        /// Writes a field only when the preset supplies it (non-null, or HasValue for Spot and
        /// BeamDecelerationModeOn) and the parameter reports IsAvailable. Every other parameter
        /// keeps its current value, so a partly filled preset changes only the fields it sets.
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
            if (value.Spot.HasValue && spot.IsAvailable)
            {
                spot.ActualValue = value.Spot.Value;
            }
            if (value.LandingEnergy != null && landingEnergy.IsAvailable)
            {
                landingEnergy.ActualValue = value.LandingEnergy;
            }
            if (value.BeamDecelerationModeOn.HasValue && beamDecelerationModeOn.IsAvailable)
            {
                beamDecelerationModeOn.ActualValue = value.BeamDecelerationModeOn.Value;
            }
        }

        /// <summary>
        /// Builds a new snapshot on each call. Only Spot is checked for availability, so Spot stays
        /// unset when it is unavailable, while the other four values are read without a check.
        /// </summary>
        private ColumnPreset ReadParameters()
        {
            ColumnPreset actualParameters = new ColumnPreset();
            actualParameters.WorkingDistance = workingDistance.ActualValue;
            actualParameters.StageBias = stageBias.ActualValue;
            if (spot.IsAvailable)
            {
                actualParameters.Spot = spot.ActualValue;
            }
            actualParameters.LandingEnergy = landingEnergy.ActualValue;
            actualParameters.BeamDecelerationModeOn = beamDecelerationModeOn.ActualValue;
            return actualParameters;
        }

        public ColumnPreset TargetParameters { get; set; }
        /// <summary>
        /// Read from the parameters on every access, not cached.
        /// </summary>
        public ColumnPreset ActualParameters => ReadParameters();
    }
}
