/*
 * Converts GetImageValidation values one way, to the instrument's enGetImageValidation. The
 * alignment and auto contrast-brightness validations map to the members of the same name, and any
 * other value, including eNone, becomes eNone.
 */
using Rendario.XT.Imaging.gen;

namespace Rendario.Applications.SAL.Imaging
{
    public class ConvertGetImageValidation
    {
        public static enGetImageValidation ConvertToInstrumentType(GetImageValidation val)
        {
            switch (val)
            {
                case GetImageValidation.eAlignmentResultValidation:
                    return enGetImageValidation.eAlignmentResultValidation;
                case GetImageValidation.eAutoContrastBrightnessResultValidation:
                    return enGetImageValidation.eAutoContrastBrightnessResultValidation;
                case GetImageValidation.eNone:
                default:
                    return enGetImageValidation.eNone;
            }
        }
    }
}
