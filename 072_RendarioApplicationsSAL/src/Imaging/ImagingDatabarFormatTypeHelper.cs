/*
 * Translates the platform's databar format enum into the display client's item format, case by
 * case in one switch.
 */
using DatabarItemFormat = Rendario.Imaging.DisplayClient.DatabarLayer.ItemFormat;
using PlatformItemFormat = Rendario.XT.Gui.gen.enDatabarFormatType;

namespace Rendario.Applications.SAL.Imaging
{
    public static class ImagingDatabarFormatTypeHelper
    {
        /// <summary>
        /// Each named platform value maps to the like-named display format, except the
        /// tilt-direction pair. Both the routine-display and audit values become
        /// TiltStageDirection, so the result no longer tells them apart.
        /// </summary>
        public static DatabarItemFormat ConvertxTDatabarFormatToImagingDatabarFormat(PlatformItemFormat edf)
        {
            switch(edf)
            {
                case PlatformItemFormat.enDatabarFormatTypeDateWithoutTimeEu:
                    return DatabarItemFormat.DateWithoutTimeEu;
                case PlatformItemFormat.enDatabarFormatTypeDateWithoutTimeUs:
                    return DatabarItemFormat.DateWithoutTimeUs;
                case PlatformItemFormat.enDatabarFormatTypeLongMessage:
                    return DatabarItemFormat.LongMessage;
                case PlatformItemFormat.enDatabarFormatTypeMagnification:
                    return DatabarItemFormat.Magnification;
                case PlatformItemFormat.enDatabarFormatTypePixelSizeWithUnit:
                    return DatabarItemFormat.PixelSizeWithUnit;
                case PlatformItemFormat.enDatabarFormatTypePressureMax5SignificantDigits:
                    return DatabarItemFormat.PressureMax5SignificantDigits;
                case PlatformItemFormat.enDatabarFormatTypeSpotSize:
                    return DatabarItemFormat.SpotSize;
                case PlatformItemFormat.enDatabarFormatTypeTiltDirectionRoutineDisplay:
                case PlatformItemFormat.enDatabarFormatTypeTiltDirectionAudit:
                    return DatabarItemFormat.TiltStageDirection;
                // Unknown and any value without its own case fall back to Unknow rather than
                // throwing.
                case PlatformItemFormat.enDatabarFormatTypeUnknown:
                    return DatabarItemFormat.Unknow;
                default:
                    return DatabarItemFormat.Unknow;
            }
        }
    }

}
