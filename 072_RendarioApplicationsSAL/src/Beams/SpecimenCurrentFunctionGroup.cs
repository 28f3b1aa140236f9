/*
 * Builds the four specimen current items as one function group. Each item has its own object-model
 * type and is named by joining the fixed root Instrument.SpecimenCurrent with a child name. Only
 * the constructor assigns the properties, since their setters are private. Initialize is
 * overridden with an empty body, so all setup happens in the constructor.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL.Beams
{
    public class SpecimenCurrentFunctionGroup : FunctionGroup, ISpecimenCurrent
    {
        public IExternalMeasurementIsOn ExternalMeasurementIsOn { get; private set; }
        public IHighCurrentRangeIsOn HighCurrentRangeIsOn { get; private set; }
        public IIsSpecimenCurrentValid IsSpecimenCurrentValid { get; private set; }
        public ISpecimenCurrentValue Value { get; private set; }

        private const string specimenCurrentObjectModelName = "Instrument.SpecimenCurrent";
        private const string valueObjectModelName = "Value";
        private const string externalMeasurementIsOnObjectModelName = "ExternalMeasurementIsOn";
        private const string highCurretRangeIsOnObjectModelName = "HighCurrentRangeIsOn";
        private const string IsValidOnObjectModelName = "IsValid";

        public SpecimenCurrentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Example: this name becomes "Instrument.SpecimenCurrent.ExternalMeasurementIsOn".
            string name = string.Format("{0}.{1}", specimenCurrentObjectModelName, externalMeasurementIsOnObjectModelName);
            this.ExternalMeasurementIsOn = new ExternalMeasurementIsOn(sessionInfo, name);
            string name2 = string.Format("{0}.{1}", specimenCurrentObjectModelName, highCurretRangeIsOnObjectModelName);
            this.HighCurrentRangeIsOn = new HighCurrentRangeIsOn(sessionInfo, name2);
            string name3 = string.Format("{0}.{1}", specimenCurrentObjectModelName, valueObjectModelName);
            this.Value = new SpecimenCurrentValue(sessionInfo, name3);
            // This gives "Instrument.SpecimenCurrent.IsValid". The child name is "IsValid", even
            // though its constant is named IsValidOnObjectModelName.
            string name4 = string.Format("{0}.{1}", specimenCurrentObjectModelName, IsValidOnObjectModelName);

            this.IsSpecimenCurrentValid = new IsSpecimenCurrentValid(sessionInfo, name4);
        }

        /// <summary>
        /// The body is empty because every item is already created in the constructor.
        /// </summary>
        protected override void Initialize()
        {
        }
    }
}
