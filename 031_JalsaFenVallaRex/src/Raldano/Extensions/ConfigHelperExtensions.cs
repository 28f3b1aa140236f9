/*
 * Resolves the Raldano root service discovery path from app settings, falling back to a built-in
 * default when the key yields null.
 */
using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Extensions;

namespace JalsaFen.VallaRex.Raldano.Extensions
{
	internal static class ConfigHelperExtensions
	{
		public static string GetRaldanoRootServiceDiscoveryPath(this IConfigHelper configHelper)
		{
			GenericsUtils.ThrowWhenNull(configHelper, nameof(configHelper));

			// The ?? fallback fires only on null, so an empty setting is returned unchanged.
			return configHelper.GetStringFromAppSettings(AppConfigKeys.RaldanoRootServiceDiscoveryPath)
			       ?? DefaultValues.RaldanoRootServiceDiscoveryPath;
		}

		private static class AppConfigKeys
		{
			public const string RaldanoRootServiceDiscoveryPath = "RaldanoRootServiceDiscoveryPath";
		}

		private static class DefaultValues
		{
			public const string RaldanoRootServiceDiscoveryPath = "http://localhost:8081/v1";
		}
	}
}
