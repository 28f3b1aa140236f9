/*
 * Reads the specimen holder offset as an instrument position parameter and converts it to a
 * Position. The object-model path constant is passed to the base class, which resolves the
 * parameter for this session.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using XT = Rendario.XT.Instrument.gen;
using DEV = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    internal class QuarterWaferSpecimenHolderOffset : ObjectModelObject, IQuarterWaferSpecimenHolderOffset
    {
        private const string SpecimenHolderOffset = "Instrument.Alignments.Exchange.SpecimenHolderOffset";
        public QuarterWaferSpecimenHolderOffset(ISessionInformation sessionInfo)
            : base(sessionInfo, SpecimenHolderOffset)
        { }

        public Position ActualValue
        {
            // The conversion runs on every get, so each read reflects the current parameter value.
            get { return Positioning.PositionTypeExtension.ConvertFromXtPosition(this.GetOMObject<XT.IParameterPosition2>().Value); }
        }

        public event EventHandler<Rendario.EventArgs<Position>> ActualValueChanged;
        /// <summary>
        /// The value is raised as given, without conversion, so callers must pass a Position that
        /// is already converted.
        /// </summary>
        protected void OnValueChanged(Position value)
        {
            EventHandler<Rendario.EventArgs<Position>> handler = this.ActualValueChanged;
            if (handler != null)
                handler(this, new Rendario.EventArgs<Position>(value));
        }
    }
}
