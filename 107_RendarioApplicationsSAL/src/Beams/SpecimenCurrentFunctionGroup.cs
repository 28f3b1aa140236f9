using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Imaging;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Implementation of the SpecimenCurrent function group.
    /// </summary>
    /// <include file='ObjectModelXmlCommentSource.xml' path='Brimerel.Rendario.SAL/ObjectModelXmlCommentSource/ObjectModel/Class[@name="SpecimenCurrentFunctionGroup"]/*'/>
    public class SpecimenCurrentFunctionGroup : FunctionGroup, ISpecimenCurrent
    {
        #region Object Model Constants
        /// <summary>Object Model name of the SpecimenCurrent class.</summary>
        private const string specimenCurrentObjectModelName = "Instrument.SpecimenCurrent";

        /// <summary>Object Model name of the property.</summary>
        private const string valueObjectModelName = "Value";

		/// <summary>Object Model name of the property.</summary>
		private const string externalMeasurementIsOnObjectModelName = "ExternalMeasurementIsOn";

		/// <summary>Object Model name of the property.</summary>
		private const string highCurretRangeIsOnObjectModelName = "HighCurrentRangeIsOn";

        /// <summary>Object Model name of the property.</summary>
        private const string IsValidOnObjectModelName = "IsValid";

        #endregion

        #region Implementation of ISpecimenCurrent


        /// <inheritdoc />
        public Rendario.Applications.SAL.SpecimenCurrent.IExternalMeasurementIsOn ExternalMeasurementIsOn
        { get; private set; }

		/// <inheritdoc />
		public Rendario.Applications.SAL.SpecimenCurrent.IHighCurrentRangeIsOn HighCurrentRangeIsOn
		{ get; private set; }
        /// <inheritdoc />
        public Rendario.Applications.SAL.SpecimenCurrent.IIsSpecimenCurrentValid IsSpecimenCurrentValid
        { get; private set; }

        /// <inheritdoc />
        public Rendario.Applications.SAL.SpecimenCurrent.ISpecimenCurrentValue Value
        { get; private set; }

        #endregion

        /// <summary>
        /// Constructs an instance of the SpecimenCurrent class.</summary>
        /// <param name="configuration">Object containing configuration settings.</param>
        /// <param name="sessionInfo">Encapsulates the object model communication for SAL.</param>
        public SpecimenCurrentFunctionGroup(Infrastructure.ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
			// Every child name is "Instrument.SpecimenCurrent.<property>", for example
			// "Instrument.SpecimenCurrent.Value".
			string externalMeasurementIsOnObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, externalMeasurementIsOnObjectModelName);
			// These four properties are set only here, so each one stays fixed for the life of the
			// group.
			this.ExternalMeasurementIsOn = new ExternalMeasurementIsOn(sessionInfo, externalMeasurementIsOnObjectName);

			// The name "HighCurrentRangeIsOn" is built from this constant and must match the
			// spelling of the object model property.
			string highCurretRangeIsOnObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, highCurretRangeIsOnObjectModelName);
			this.HighCurrentRangeIsOn = new HighCurrentRangeIsOn(sessionInfo, highCurretRangeIsOnObjectName);

            string valueObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, valueObjectModelName);
            this.Value = new SpecimenCurrentValue(sessionInfo, valueObjectName);

            // This child is the one exposed as IsSpecimenCurrentValid, and its property name is
            // "IsValid".
            string IsValidOnObjectName = string.Format("{0}.{1}", specimenCurrentObjectModelName, IsValidOnObjectModelName);
            this.IsSpecimenCurrentValid = new IsSpecimenCurrentValid(sessionInfo, IsValidOnObjectName);
        }
    }
}
