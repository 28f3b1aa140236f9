using System;
using System.Linq;
using System.Text;


namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// Helper used to filter detectors by type on the COM API model.
	/// </summary>
	public static class DetectorTypeHelper
	{
		/// <summary>
		/// Converts from SAL detector type to Platform detector type.
		/// </summary>
		/// <param name="detectorType">SAL detector type</param>
		/// <returns>Platform detector type or exception if not found. enDetectorTypeNotDefined is the only valiue we expect not to find.</returns>
		public static XT.Instrument.gen.enDetectorType GetPlatformDetectorType(DetectorType detectorType)
		{
			// Both directions and the support check go through one shared translator, so the
			// mappings cannot drift apart.
			return detectorTranslator.Convert(detectorType);
		}

		/// <summary>
		/// Converts from platform detector type to SAL detector type
		/// </summary>
		/// <param name="detectoryTypePlatform">Platform detector type</param>
		/// <returns>SAL deector type. DetectorType.None is the only value we expect not to find.</returns>
		public static DetectorType GetSALDetectorType(XT.Instrument.gen.enDetectorType detectoryTypePlatform)
		{
			return detectorTranslator.Convert(detectoryTypePlatform);
		}

		/// <summary>
		/// Determines if the platform type is supported yet by the SAL
		/// </summary>
		/// <param name="value">the platform type.</param>
		/// <returns>true if the SAL supports it.</returns>
		public static bool IsPlatformTypeSupported(XT.Instrument.gen.enDetectorType value)
		{
			// Check this before GetSALDetectorType, since the conversion may throw for a platform
			// type the SAL does not support.
			return detectorTranslator.IsPlatformTypeSupported(value);
		}

		/// <summary>
		/// Static and created with the class, so every call in the process uses the same translator
		/// instance.
		/// </summary>
		private static DetectorTypeHelperTranslator detectorTranslator = new DetectorTypeHelperTranslator();

	}
}
