/*
 * Wraps a named object-model object, casts it to the image-unit conversion interface, and forwards
 * conversions between image units on a given axis to it.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine
    {
        internal class DcmImageUnitConversions : ObjectModelObject
        {
            public DcmImageUnitConversions(ISessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
            {
            }

            /// <summary>
            /// The cast runs on every access, so OMObject must implement IImageUnitConversions.
            /// </summary>
            private IImageUnitConversions ImageUnitConversions => (IImageUnitConversions)OMObject;

            public double ConvertImageUnit(enImageUnit inputUnit, enImageUnit outputUnit, enImageAxis axis, double inputValue)
            {
                return ImageUnitConversions.ConvertImageUnit(inputUnit, outputUnit, axis, inputValue);
            }
        }
    }
}
