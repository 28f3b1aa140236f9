/*
 * Builds licensing option sets for two product variants; each call returns a new options object
 * typed as the shared interface, so callers get the same settings every time without sharing one
 * instance.
 */
namespace Applications.Tomography.StartupChecks.UiWpf.Model
{
   internal static class License
   {
      /// <summary>
      /// Gets the TEM license options.
      /// </summary>
      /// <returns>The TEM license options.</returns>
      public static Applications.SciencesAppsShared.Licensing.License.ILicenseOptions GetTemLicenseOptions()
      {
         Applications.SciencesAppsShared.Licensing.License.LicenseOptions licenseParameters = new Applications.SciencesAppsShared.Licensing.License.LicenseOptions();
         licenseParameters.ProductId = "TEM_PRODUCT_ID_PLACEHOLDER";
         licenseParameters.ProductName = "TEM Tomography";
         // Trial is enabled for this product, so the trial key and code below are set alongside
         // it.
         licenseParameters.SupportTrial = true;
         licenseParameters.TrialProductKey = "TEM_TRIAL_PRODUCT_KEY_PLACEHOLDER";
         licenseParameters.TrialCode = "TEM_TRIAL_CODE_PLACEHOLDER";
         return licenseParameters;
      }

      /// <summary>
      /// Gets the STEM license options.
      /// </summary>
      /// <returns>The STEM license options.</returns>
      public static Applications.SciencesAppsShared.Licensing.License.ILicenseOptions GetStemLicenseOptions()
      {
         Applications.SciencesAppsShared.Licensing.License.LicenseOptions licenseParameters = new Applications.SciencesAppsShared.Licensing.License.LicenseOptions();
         licenseParameters.ProductId = "STEM_PRODUCT_ID_PLACEHOLDER";
         licenseParameters.ProductName = "STEM Tomography";
         // Trial is off here, so no trial key or code is assigned; those properties keep whatever
         // defaults LicenseOptions gives them.
         licenseParameters.SupportTrial = false;
         return licenseParameters;
      }
   }
}
