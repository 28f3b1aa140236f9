/*
 * Wraps a column preset action of the object model. The constructor binds one parameter per preset
 * value under the action's own name. Start writes the target preset into those parameters and then
 * runs the base action. ActualParameters reads the bound values back into a new ColumnPreset.
 */
namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;

    internal class ApplyColumnPreset : ObjectModelAction, IApplyColumnPreset
    {
        private ObjectModelParameterFloat<Length> workingDistance;
        private ObjectModelParameterFloat<Voltage> stageBias;
        private ObjectModelParameterFloat spot;
        private ObjectModelParameterFloat<Voltage> landingEnergy;
        private ObjectModelParameterFloat<Voltage> compoundLensFilterThresholdEnergy;
        private ObjectModelParameterBoolean compoundLensFilterIsOn;
        private ObjectModelParameterBoolean beamDecelerationModeOn;

        public ApplyColumnPreset(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Each path is the action name, a dot and a suffix, so objectName "Preset" gives
            // "Preset.WorkingDistance".
            workingDistance = new ObjectModelParameterFloat<Length>(sessionInfo, string.Join(".", new string[] { objectName, "WorkingDistance" }));
            stageBias = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", new string[] { objectName, "StageBias" }));
            spot = new ObjectModelParameterFloat(sessionInfo, string.Join(".", new string[] { objectName, "Spot" }));
            landingEnergy = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", new string[] { objectName, "LandingEnergy" }));
            compoundLensFilterThresholdEnergy = new ObjectModelParameterFloat<Voltage>(sessionInfo, string.Join(".", new string[] { objectName, "CompoundLensFilterThresholdEnergy" }));
            compoundLensFilterIsOn = new ObjectModelParameterBoolean(sessionInfo, string.Join(".", new string[] { objectName, "CompoundLensFilterIsOn" }));
            beamDecelerationModeOn = new ObjectModelParameterBoolean(sessionInfo, string.Join(".", new string[] { objectName, "BeamDecelerationModeOn" }));
        }

        public override void Start()
        {
            // Parameters are written before base.Start so the action runs with the new values;
            // TargetParameters must be assigned first because ApplyParameters reads its members
            // directly.
            ApplyParameters(TargetParameters);
            base.Start();
        }

        public ColumnPreset TargetParameters { get; set; }

        public ColumnPreset ActualParameters => ReadParameters();

        /// <summary>
        /// Null members of the preset are skipped, so a partial preset changes only the values it
        /// carries and leaves the rest as they were.
        /// </summary>
        private void ApplyParameters(ColumnPreset value)
        {
            if (value.WorkingDistance != null)
            {
                workingDistance.ActualValue = value.WorkingDistance;
            }
            if (value.StageBias != null)
            {
                stageBias.ActualValue = value.StageBias;
            }
            if (value.Spot != null)
            {
                // Spot is unwrapped with Value before assignment, unlike the quantity-typed
                // members above.
                spot.ActualValue = value.Spot.Value;
            }
            if (value.LandingEnergy != null)
            {
                landingEnergy.ActualValue = value.LandingEnergy;
            }
            if (value.BeamDecelerationModeOn != null)
            {
                beamDecelerationModeOn.ActualValue = value.BeamDecelerationModeOn.Value;
            }
        }

        private ColumnPreset ReadParameters()
        {
            // Each read queries all five bound values again; the result is a snapshot, and
            // changing it does not write back to the parameters.
            return new ColumnPreset()
            {
                WorkingDistance = workingDistance.ActualValue,
                StageBias = stageBias.ActualValue,
                Spot = spot.ActualValue,
                LandingEnergy = landingEnergy.ActualValue,
                BeamDecelerationModeOn = beamDecelerationModeOn.ActualValue
            };
        }
    }
}
