/*
 * Each system is a single bit from 1 to 1024, so systems can be ORed into one value. Raw, Stage
 * and Specimen reuse the bits of the prefixed names; for example, Stage equals
 * CoordinateSystemType_Holder at 2.
 */
namespace Rendario.XT.Instrument.gen
{

	public enum CoordinateSystemType 
	{
		CoordinateSystemType_Raw = 1,
		CoordinateSystemType_Holder = 2,
		CoordinateSystemType_Specimen = 4,
		CoordinateSystemType_Integrated = 8,
		CoordinateSystemType_Mapped = 16,
		CoordinateSystemType_Holder_Unlinked = 32,
		CoordinateSystemType_Specimen_Unlinked = 64,
		CoordinateSystemType_Integrated_Unlinked = 128,
		Raw = CoordinateSystemType_Raw,
		Stage = CoordinateSystemType_Holder,
		Specimen = CoordinateSystemType_Specimen,
		Image = 256,
		RAlign = 512,
		coordinateSystemType_ExPiloteZ = 1024,
		Navigation = CoordinateSystemType_Raw, // the navigation object's own axes, as read from the raw stage positions
	}
}
