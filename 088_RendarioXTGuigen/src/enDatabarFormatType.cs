/*
 * Format codes for item panes; several names are aliases that share a value.
 */
namespace Rendario.XT.Gui.gen
{
	public enum enDatabarFormatType
	{
		enDatabarFormatPlain = 0,
		enDatabarFormatExponentialValue,
		enDatabarFormatExponentialUnit,
		enDatabarFormatMagnification,
		enDatabarFormatDate,
		enDatabarFormatTime,
		enDatabarFormatScientific,
		enDatabarFormatExponentialValueFixed,
		enDatabarFormatExponentialUnitFixed,
		enDatabarFormatAdaptiveTime,
		enDatabarFormatSignificantDigits,
		enDatabarFormatLandingEnergy,
		enDatabarFormatHFW,
		/// <summary>
		/// DAT_FORMAT_NONE and enDatabarFormatTypeMagnification only rename existing values, 0 and
		/// 3.
		/// </summary>
		DAT_FORMAT_NONE = enDatabarFormatPlain,
		/// <summary>
		/// enDatabarFormatHFW is 12, so this is 13 and the next two are 14 and 15.
		/// </summary>
		enDatabarFormatTypeDateWithoutTimeEu = enDatabarFormatHFW + 1,
		enDatabarFormatTypeDateWithoutTimeUs,
		enDatabarFormatTypeLongMessage,
		enDatabarFormatTypeMagnification = enDatabarFormatMagnification,
		/// <summary>
		/// 12 + 4 gives 16, directly after enDatabarFormatTypeLongMessage at 15, so the sequence
		/// has no gap and enDatabarFormatTypeUnknown ends at 21.
		/// </summary>
		enDatabarFormatTypePixelSizeWithUnit = enDatabarFormatHFW + 4,
		enDatabarFormatTypePressureMax5SignificantDigits,
		enDatabarFormatTypeSpotSize,
		enDatabarFormatTypeTiltDirectionAudit,
		enDatabarFormatTypeTiltDirectionRoutineDisplay,
		enDatabarFormatTypeUnknown
	}
}
