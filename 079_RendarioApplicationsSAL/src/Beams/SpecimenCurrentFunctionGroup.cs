/*
 * Builds the specimen current function group from four object-model wrappers: the value, the
 * external measurement flag, the high current range flag and the validity flag. Each is named
 * "Instrument.SpecimenCurrent" plus a dot and a fixed child name. All four are created in the
 * constructor and exposed through properties with private setters. The Initialize override is
 * empty, so no further setup happens after construction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    public class SpecimenCurrentFunctionGroup : FunctionGroup, ISpecimenCurrent
    {
        const string specimenCurrentObjectModelName = "Instrument.SpecimenCurrent";

        const string valueObjectModelName = "Value";
        const string externalMeasurementIsOnObjectModelName = "ExternalMeasurementIsOn";
        const string highCurretRangeIsOnObjectModelName = "HighCurrentRangeIsOn";
        const string IsValidOnObjectModelName = "IsValid";

        /// <summary>
        /// These four properties are set only in the constructor and are never reassigned.
        /// </summary>
        public SpecimenCurrent.IExternalMeasurementIsOn ExternalMeasurementIsOn { get; private set; }
        public SpecimenCurrent.IHighCurrentRangeIsOn HighCurrentRangeIsOn { get; private set; }
        public SpecimenCurrent.IIsSpecimenCurrentValid IsSpecimenCurrentValid { get; private set; }
        public SpecimenCurrent.ISpecimenCurrentValue Value { get; private set; }

        public SpecimenCurrentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            //ExternalMeasurementIsOn

            string objectModelObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, externalMeasurementIsOnObjectModelName);
            // The name here is "Instrument.SpecimenCurrent.ExternalMeasurementIsOn". The three
            // below follow the same parent-dot-child pattern.
            ExternalMeasurementIsOn = new ExternalMeasurementIsOn(sessionInfo, objectModelObjectName);

            //HighCurrentRangeIsOn
            objectModelObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, highCurretRangeIsOnObjectModelName);
            HighCurrentRangeIsOn = new HighCurrentRangeIsOn(sessionInfo, objectModelObjectName);

            //Value
            objectModelObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, valueObjectModelName);
            Value = new SpecimenCurrentValue(sessionInfo, objectModelObjectName);

            //IsValid
            objectModelObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, IsValidOnObjectModelName);
            IsSpecimenCurrentValid = new IsSpecimenCurrentValid(sessionInfo, objectModelObjectName);
        }

        /// <summary>
        /// Every member is already assigned in the constructor, so this override adds no setup.
        /// </summary>
        protected override void Initialize()
        {
        }
    }
}
