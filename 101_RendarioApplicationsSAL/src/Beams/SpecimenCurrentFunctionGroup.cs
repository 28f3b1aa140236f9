/*
 * Function group for specimen current. It builds four object model items under the fixed root
 * "Instrument.SpecimenCurrent": the external measurement switch, the high current range switch,
 * the measured value and the validity flag. All four are created once in the constructor and
 * returned unchanged by the properties, whose setters are private.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenCurrent;

namespace Rendario.Applications.SAL.Beams
{
    public class SpecimenCurrentFunctionGroup : FunctionGroup, ISpecimenCurrent
    {
        public SpecimenCurrentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Each path is the root joined to the item name with a dot, for example
            // "Instrument.SpecimenCurrent.HighCurrentRangeIsOn". These items are created directly,
            // not through SalLogger.Create.
            string externalMeasurementIsOnObjectModelPath = string.Format("{0}.{1}", specimenCurrentObjectModelName, externalMeasurementIsOnObjectModelName);
            ExternalMeasurementIsOn = new ExternalMeasurementIsOn(sessionInfo, externalMeasurementIsOnObjectModelPath);
            string highCurrentRangeOnObjectModelPath = string.Format("{0}.{1}", specimenCurrentObjectModelName, highCurretRangeIsOnObjectModelName);
            HighCurrentRangeIsOn = new HighCurrentRangeIsOn(sessionInfo, highCurrentRangeOnObjectModelPath);
            string valueObjectModelPath = string.Format("{0}.{1}", specimenCurrentObjectModelName, valueObjectModelName);
            Value = new SpecimenCurrentValue(sessionInfo, valueObjectModelPath);
            string isValidCurrentValueObjectModelPath = string.Format("{0}.{1}", specimenCurrentObjectModelName, IsValidOnObjectModelName);
            IsSpecimenCurrentValid = new IsSpecimenCurrentValid(sessionInfo, isValidCurrentValueObjectModelPath);
        }

        private const string specimenCurrentObjectModelName = "Instrument.SpecimenCurrent";
        private const string valueObjectModelName = "Value";
        private const string externalMeasurementIsOnObjectModelName = "ExternalMeasurementIsOn";
        private const string highCurretRangeIsOnObjectModelName = "HighCurrentRangeIsOn";
        private const string IsValidOnObjectModelName = "IsValid";

        #region ISpecimenCurrent

        public IExternalMeasurementIsOn ExternalMeasurementIsOn { get; private set; }

        public IHighCurrentRangeIsOn HighCurrentRangeIsOn { get; private set; }

        public IIsSpecimenCurrentValid IsSpecimenCurrentValid { get; private set; }

        public ISpecimenCurrentValue Value { get; private set; }

        #endregion
        /// <summary>
        /// Left empty because every member is already built in the constructor, so there is nothing
        /// more to set up here.
        /// </summary>
        protected override void Initialize()
        {
        }
        
    }
}
