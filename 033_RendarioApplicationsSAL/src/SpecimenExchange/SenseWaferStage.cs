using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SenseWaferStage : SenseWaferElement, ISenseWaferStage
    {
        /// <summary>
        /// Gates the stage reading: while it is false the state reads as Unknown.
        /// </summary>
        readonly ObjectModelParameterBoolean senseValid;

        public SenseWaferStage(ISessionInformation sessionInfo, string objectName, string objectNameValid)
                            : base(sessionInfo, objectName)
        {
            senseValid = new ObjectModelParameterBoolean(sessionInfo, objectNameValid);
        }

        /// <summary>
        /// Convert the boolean to SenseState. Default convert true to Present, false to Absent. 
        /// </summary>
        /// <remarks>If in <see cref="senseValid"/> is false the sense state will be always SenseState.Unknown</remarks>
        /// <param name="value">A boolean the be converted</param>
        /// <returns>if <see cref="senseValid"/> is false the sense state will be always SenseState.Unknown
        /// returns SenseState.Present if value is true or SenseState.Absent if <paramref name="value"/> is false</returns>
        protected override SenseState Convert(bool value)
        {
            // The validity flag is read at conversion time, so a stale sense value is never
            // reported while the flag is false.
            if(senseValid.ActualValue) return base.Convert(value);
            return SenseState.Unknown;
        }
        protected override void InternalSubscribe()
        {
            base.InternalSubscribe();
            // Re-evaluating on a validity change lets the state go from Unknown to Present or
            // Absent without the sensor value changing.
            senseValid.ActualValueChanged += SenseValidActualValueChanged;
        }
        protected override void InternalUnsubscribe()
        {
            base.InternalUnsubscribe();
            // Detached together with the base subscription so a validity change cannot raise
            // events after unsubscribe.
            senseValid.ActualValueChanged -= SenseValidActualValueChanged;
        }

        /// <summary>
        /// Re-runs conversion with the current sensor value so the validity gate is applied again.
        /// </summary>
        protected void SenseValidActualValueChanged(object sender, EventArgs<bool> e) => ObjectModelParameter_OnValueChanged(((ParameterBoolean)OMObject).Value);
    }
}
