using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// This class is a controller of all functionality of Patterning Application 
    /// Management.
    /// </summary>
	internal class PatterningApplicationManager
	{
		/// <summary>
		/// Always returns null and stores nothing, so a correction factor passed here has no
		/// effect.
		/// </summary>
		public Dictionary<string, double> SetApplicationFileDepoRate(
			string applicationName, double correctionFactor)
		{
			return null;
		}

		public double GetApplicationFileDepoRate(string applicationName)
		{
			// Gives 1.0 for any application name.
			return 1.0;
		}

        /// <summary>
        /// Constructs a new instance of the PatterningApplicationManager class.
        /// </summary>
        public PatterningApplicationManager()
		{}

        /// <summary>
        /// Gets the list of all available Patterning Applications.
        /// </summary>
        /// <returns>the list of all available Patterning Applications.</returns>
        public IPatterningApplication[]  GetPatterningApplications()
		{
			// One application is created for each file name in the offline configuration, in the
			// same order.
			List<string> fileNames = 
				OffLineSalConfigurationSingleton.GetConfiguration().PatterningApplicationFileNames;

			IPatterningApplication[] patterningApplications =
				new IPatterningApplication[fileNames.Count];

			// Duplicate file names in the configuration give duplicate application entries.
			for(int i = 0; i < fileNames.Count; i++)
				patterningApplications[i] = 
					new PatterningApplication(fileNames[i], GetGisName(fileNames[i]));

			return patterningApplications;
		}

		private string GetGisName(string patappname)
		{
			// The "pt" check runs before the "w" check, so a name containing both letters maps to
			// "pt". Matching ignores case but searches anywhere in the name, and a name with
			// neither gives null.
			if (patappname.ToLower().Contains("pt"))
				return "pt";
			else if (patappname.ToLower().Contains("w"))
				return "W";
			else
				return null;
		}

        /// <summary>
        /// Gets the Patterning Application specified by the given name.
        /// </summary>
        /// <param name="applicationName">the name of Patterning Application.</param>
        /// <returns>the Patterning Application specified by the given name.</returns>
        public IPatterningApplication GetPatterningApplicationByName(string applicationName)
        {
            // The index is always 0, so the not-found branch never runs, and any name, even one
            // missing from the configuration, gives back an application.
            int index = FindPatternApplicationByName(applicationName);
            if(index < 0)
                throw new SALPatterningException("Application '" + applicationName + "' not found");
            // Each call builds a new instance, so changes to an earlier instance's correction
            // factor are not kept.
            return new PatterningApplication(applicationName, GetGisName(applicationName));
        }

        /// <summary>
        /// Returns the index of the Patterning Application specified by the given name.
        /// </summary>
        /// <param name="applicationName">the name of Patterning Application.</param>
        /// <returns>the index of Patterning Application.</returns>
        private int FindPatternApplicationByName(string applicationName)
        {
            // take limitation into consideration, as this is a very temperary design.
            return 0;
        }

 	}
}
