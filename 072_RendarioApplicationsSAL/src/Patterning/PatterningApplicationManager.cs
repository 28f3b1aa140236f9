/*
 * Wraps the server's pattern application collection, fetched again from the
 * PatterningInterfacesProvider on each call. It lists the applications as PatterningApplication
 * values, looks them up by name, and reads or scales their deposition factor. The server
 * collection is indexed from 1, so loops either run from 1 to Count or run from 0 to Count-1 and
 * add 1. FindPatternApplicationByName returns a 0-based index, or -1, which callers turn back into
 * a server index with +1. Name matching is exact everywhere except in GetApplicationFileDepoRate,
 * which ignores case.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using Rendario.XT.ViewServer.gen;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Patterning;

namespace Rendario.Applications.SAL.Patterning
{
	internal class PatterningApplicationManager
	{
		private PatterningInterfacesProvider patterningInterfacesProvider;

		/// <summary>
		/// Multiplies the first exactly named application's deposition factor by correctionFactor,
		/// but a factor of exactly 0 is replaced by correctionFactor instead. Returns the old value
		/// under "previous" and the new one under "current". Example: factor 2.0 with correction
		/// 1.5 gives previous 2.0 and current 3.0; factor 0 with correction 1.5 gives previous 0
		/// and current 1.5.
		/// </summary>
		public Dictionary<string, double> SetApplicationFileDepoRate(string applicationName, double correctionFactor)
		{
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			PatternApplication patternApplication = null;
			Dictionary<string, double> dictionary = new Dictionary<string, double>();
			// Overwritten on a match; with no match the method throws before this default is
			// reported.
			double value = 1.0;
			for (int i = 1; i <= patternApplications.Count; i++)
			{
				if (patternApplications[i].Name == applicationName)
				{
					patternApplication = (PatternApplication)patternApplications[i];
					value = ((IPatternApplication4)patternApplication).DepositionFactor;
					if (((IPatternApplication4)patternApplication).DepositionFactor.Equals(0.0))
					{
						((IPatternApplication4)patternApplication).DepositionFactor = correctionFactor;
						break;
					}
					((IPatternApplication4)patternApplication).DepositionFactor = ((IPatternApplication4)patternApplication).DepositionFactor * correctionFactor;
					break;
				}
			}
			if (patternApplication == null)
			{
				throw new SALPatterningException("Unable to set correction factor for " + applicationName + ", the application name was not recognized.");
			}
			dictionary.Add("previous", value);
			dictionary.Add("current", ((IPatternApplication4)patternApplication).DepositionFactor);
			return dictionary;
		}

		/// <summary>
		/// Compares names case-insensitively through ToLower, unlike the other lookups, and returns
		/// the first match. No match throws KeyNotFoundException rather than
		/// SALPatterningException.
		/// </summary>
		public double GetApplicationFileDepoRate(string applicationName)
		{
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			for (int i = 1; i <= patternApplications.Count; i++)
			{
				if (patternApplications[i].Name.ToLower() == applicationName.ToLower())
				{
					return ((IPatternApplication4)patternApplications[i]).DepositionFactor;
				}
			}
			throw new KeyNotFoundException("Application name: " + applicationName + " was not found when attempting to get the Deposition Normalization factor.");
		}

		public PatterningApplicationManager(PatterningInterfacesProvider patterningInterfacesProvider)
		{
			this.patterningInterfacesProvider = patterningInterfacesProvider;
		}

		/// <summary>
		/// Passes a DummyServerPattern built from the shape and beam type to each server
		/// application's IsApplicable. Matching applications are returned in server order, each
		/// with correction factor 1.0, inside a read-only wrapper.
		/// </summary>
		public IList<IPatterningApplication> GetApplicablePatterningApplications(PatternShapeType patternShapeType, BeamType beamType)
		{
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			IList<IPatterningApplication> list = new List<IPatterningApplication>();
			DummyServerPattern dummyServerPattern = new DummyServerPattern(patternShapeType, beamType);
			for (int i = 0; i < patternApplications.Count; i++)
			{
				if (((IPatternApplication2)patternApplications[i + 1]).IsApplicable((IPatternShapeEx)dummyServerPattern))
				{
					string applicationName = patternApplications[i + 1].Name;
					string gasType = ((IPatternApplication3)patternApplications[i + 1]).GetGasType();
					list.Add(new PatterningApplication(applicationName, gasType));
				}
			}
			return new ReadOnlyCollection<IPatterningApplication>(list);
		}

		/// <summary>
		/// Lists every server application with its gas type, in server order, each with correction
		/// factor 1.0; callers cannot modify the returned list.
		/// </summary>
		public IList<IPatterningApplication> GetPatterningApplications()
		{
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			IList<IPatterningApplication> list = new List<IPatterningApplication>();
			for (int i = 0; i < patternApplications.Count; i++)
			{
				string applicationName = patternApplications[i + 1].Name;
				string gasType = ((IPatternApplication3)patternApplications[i + 1]).GetGasType();
				list.Add(new PatterningApplication(applicationName, gasType));
			}
			return new ReadOnlyCollection<IPatterningApplication>(list);
		}

		/// <summary>
		/// The name must match exactly. The result carries the caller's name string and the default
		/// factor 1.0, not the server's deposition factor.
		/// </summary>
		public IPatterningApplication GetPatterningApplicationByName(string applicationName)
		{
			int applicationIndex = FindPatternApplicationByName(applicationName);
			if (applicationIndex < 0)
			{
				throw new SALPatterningException($"Application '{applicationName}' not found");
			}
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			string gasType = ((IPatternApplication3)patternApplications[applicationIndex + 1]).GetGasType();
			return new PatterningApplication(applicationName, gasType);
		}

		/// <summary>
		/// Resolves the wrapper by its ApplicationName only and does not consult its correction
		/// factor. If no exact name match exists, it throws SALPatterningException.
		/// </summary>
		public PatternApplication GetPatterningApplicationObject(IPatterningApplication patterningApplication)
		{
			PatternApplication patternApplication = null;
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			int applicationIndex = FindPatternApplicationByName(patterningApplication.ApplicationName);
			if (applicationIndex >= 0)
			{
				patternApplication = patternApplications[applicationIndex + 1];
			}
			if (patternApplication == null)
			{
				throw new SALPatterningException($"Pattern application '{patterningApplication.ApplicationName}' is not available");
			}
			return patternApplication;
		}

		/// <summary>
		/// Returns the 0-based position of the first exact name match, or -1 when none matches; for
		/// example, server item 3 gives 2.
		/// </summary>
		private int FindPatternApplicationByName(string applicationName)
		{
			int result = -1;
			IPatternApplications patternApplications = patterningInterfacesProvider.GetPatternApplications();
			for (int i = 1; i <= patternApplications.Count; i++)
			{
				if (patternApplications[i].Name == applicationName)
				{
					result = i - 1;
					break;
				}
			}
			return result;
		}
	}
}
