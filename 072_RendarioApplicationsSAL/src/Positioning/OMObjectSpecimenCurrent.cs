using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Object model wrapper of the beam stop representing it to the <see cref="SpecimenCurrent">SAL</see>.
    /// </summary>
    internal class OMObjectSpecimenCurrent : ObjectModelObject
    {
        /// <summary>
        /// the constructor.
        /// </summary>
        public OMObjectSpecimenCurrent(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName) { }

        /// <summary>
        /// Checks if the value is valid.
        /// </summary>
        public bool IsValid()
        {
            // Both the returned value and its Value are dereferenced without a null check.
            return ((ISpecimenCurrentMeter)OMObject).IsValid.Value;
        }

        /// <summary>
        /// Gets the current value, in uA (microAmpere).
        /// </summary>
        public double GetValue()
        {
            // The value is returned as it comes, with no unit conversion.
            return ((ISpecimenCurrentMeter)OMObject).Value.Value;
        }
    }
}
