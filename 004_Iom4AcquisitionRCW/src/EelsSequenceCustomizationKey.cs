/*
 * Keys that select customisable options of an EELS sequence. The first key is 0 and each following
 * key adds one to the previous.
 */
namespace Iom4AcquisitionRCW
{
public enum EelsSequenceCustomizationKey: int
{
	EelsSequenceCustomizationKey_ParallelSensorReadout = 0,
	EelsSequenceCustomizationKey_DtdPartOfSequence = EelsSequenceCustomizationKey_ParallelSensorReadout + 1,
	EelsSequenceCustomizationKey_CddPartOfSequence = EelsSequenceCustomizationKey_DtdPartOfSequence + 1,
	EelsSequenceCustomizationKey_SdPartOfSequence = EelsSequenceCustomizationKey_CddPartOfSequence + 1,
	EelsSequenceCustomizationKey_FocusCorrection = EelsSequenceCustomizationKey_SdPartOfSequence + 1,
	EelsSequenceCustomizationKey_CddDtdCorrection = EelsSequenceCustomizationKey_FocusCorrection + 1,
	EelsSequenceCustomizationKey_FixedFrequencyReadout = EelsSequenceCustomizationKey_CddDtdCorrection + 1,
	/// <summary>
	/// Counting from ParallelSensorReadout at 0 through the six keys after it gives this key the
	/// value 7. Inserting a member earlier would shift every later value.
	/// </summary>
	EelsSequenceCustomizationKey_FixedFrequencyReadoutValue = EelsSequenceCustomizationKey_FixedFrequencyReadout + 1,
}
}
