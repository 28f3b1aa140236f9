/*
 * Builds the specimen current function group out of four child objects under
 * "Instrument.SpecimenCurrent": an external measurement switch, a high current range switch, the
 * current value and a validity flag. Each child gets its full object model name by joining that
 * prefix and a suffix with a dot. All four are created in the constructor, and Initialize adds
 * nothing.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL
{
    public class SpecimenCurrentFunctionGroup : FunctionGroup, ISpecimenCurrent
    {
        private const string specimenCurrentObjectModelName = "Instrument.SpecimenCurrent";
        private const string valueObjectModelName = "Value";
        private const string externalMeasurementIsOnObjectModelName = "ExternalMeasurementIsOn";
        private const string highCurretRangeIsOnObjectModelName = "HighCurrentRangeIsOn";
        private const string IsValidOnObjectModelName = "IsValid";

        /// <summary>
        /// The private setters are used only in the constructor, so each property keeps the
        /// instance created there.
        /// </summary>
        public IExternalMeasurementIsOn ExternalMeasurementIsOn { get; private set; }
        public IHighCurrentRangeIsOn HighCurrentRangeIsOn { get; private set; }
        public IIsSpecimenCurrentValid IsSpecimenCurrentValid { get; private set; }
        public ISpecimenCurrentValue Value { get; private set; }

        public SpecimenCurrentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // For example, this gives "Instrument.SpecimenCurrent.ExternalMeasurementIsOn"; the
            // other three follow the same pattern.
            var externalMeasurementOmName = string.Format("{0}.{1}", specimenCurrentObjectModelName, externalMeasurementIsOnObjectModelName);
            ExternalMeasurementIsOn = new ExternalMeasurementIsOn(sessionInfo, externalMeasurementOmName);

            var highCurrentRangeOmName = string.Format("{0}.{1}", specimenCurrentObjectModelName, highCurretRangeIsOnObjectModelName);
            HighCurrentRangeIsOn = new HighCurrentRangeIsOn(sessionInfo, highCurrentRangeOmName);

            var currentValue = string.Format("{0}.{1}", specimenCurrentObjectModelName, valueObjectModelName);
            Value = new SpecimenCurrentValue(sessionInfo, currentValue);

            var valueIsValidOmName = string.Format("{0}.{1}", specimenCurrentObjectModelName, IsValidOnObjectModelName);
            IsSpecimenCurrentValid = new IsSpecimenCurrentValid(sessionInfo, valueIsValidOmName);
        }

        /// <summary>
        /// Intentionally empty: every child object already exists once the constructor has run.
        /// </summary>
        protected override void Initialize()
        {
        }
    }
}
