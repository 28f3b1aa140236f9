/*
 * Holds string names identifying kinds of images: grid square, target location and particle
 * acquisition data.
 */
namespace Applications.SciencesAppsShared.Types
{
	public static class ImageType
	{
		public const string GridSquare = "GridSquare";
		public const string TargetLocation = "TargetLocation";
		public const string ParticleAcquisitionData = "ParticleAcquisitionData";
	}
}
