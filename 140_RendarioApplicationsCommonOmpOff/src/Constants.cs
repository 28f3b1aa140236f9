/*
 * Gathers the names of STEM detectors and cameras as string constants, so other code can share one
 * spelling. Because they are const, each value is copied into the code that uses it when that code
 * is compiled.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
	internal class Constants
	{
		public const string BFSName = "BF-S";

		public const string DF4Name = "DF4";

		public const string DFSName = "DF-S";

		public const string BFName = "BF";

		public const string HAADFName = "HAADF";

		/// <summary>
		/// From here on the constants name cameras; the ones ending in CommercialName hold
		/// different strings from the CameraName ones, so the two kinds must not be mixed up when
		/// comparing names.
		/// </summary>
		public const string SimpleBMCameraName = "BM Camera";

		public const string SimpleEFCameraName = "Energy Filter";

		public const string CetaBMCameraName = "BM-Ceta";

		public const string Ceta16MCommercialName = "Ceta 16M";

		public const string CetaFCommercialName = "Ceta-F speed";

		public const string FalconBMCameraName = "BM-Falcon";

		public const string FalconEFCameraName = "EF-Falcon";

		public const string Falcon3CommercialName = "Falcon 3EC";

		public const string Falcon4CommercialName = "Falcon 4";

		public const string Falcon4iCommercialName = "Falcon 4i";

		public const string Falcon4iSCommercialName = "Falcon 4iS";

		public const string FalconCCommercialName = "Falcon C";

		public const string FlucamCameraName = "Flucam";

		public const string FlucamCommercialName = "SmartCam";

		public const string GatanEFCameraName = "EF-CCD";

		public const string K2CommercialName = "BioQuantum K2";

		public const string K3CommercialName = "BioQuantum K3";

		public const string EmpadBMCameraName = "BM-Empad3S";
	}
}
