/*
 * Reads the patterning applications the server exposes through PatterningInterfacesProvider and
 * returns them either as PatterningApplication values or as the raw server object. Each public
 * query fetches the collection from the provider again. The collection is indexed from 1, so the
 * loops run i from 0 and read entry i + 1, and FindPatternApplicationByName turns its 1-based
 * match into a 0-based index that callers shift back. Lists are returned as read-only wrappers.
 * Each entry is cast to several server interfaces in turn, and an entry that lacks one of them
 * makes that cast throw.
 */
using System.Collections.Generic;

using Rendario.Common.Metadata;
using System.Collections.ObjectModel;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatterningApplicationManager
    {
        public Dictionary<string, double> SetApplicationFileDepoRate(string applicationName, double correctionFactor)
        {
            return null;
        }
        public double GetApplicationFileDepoRate(string applicationName)
        {
            double d = 1;
            return d;
        }
   
        public PatterningApplicationManager(PatterningInterfacesProvider patterningInterfacesProvider)
        {
            this.patterningInterfacesProvider = patterningInterfacesProvider;
        }

        public IList<IPatterningApplication> GetApplicablePatterningApplications(PatternShapeType patternShapeType, BeamType beamType)
        {
            SDBPATTERNEXLIBLib.IPatternApplications serverPatterningApplications = patterningInterfacesProvider.GetPatternApplications();
            IList<IPatterningApplication> result = new List<IPatterningApplication>();
            // The dummy pattern carries only the requested shape and beam type and is passed to
            // each application's IsApplicable as the shape to test.
            DummyServerPattern dummyServerPattern = new DummyServerPattern(patternShapeType, beamType);
            for (int i = 0; i < serverPatterningApplications.Count; ++i)
            {
                if (((SDBPATTERNEXLIBLib.IPatternApplication2)serverPatterningApplications[i + 1]).IsApplicable((SDBPATTERNEXLIBLib.IPatternShapeEx)dummyServerPattern))
                {
                    string name = ((SDBPATTERNEXLIBLib.IPatternApplication)serverPatterningApplications[i + 1]).Name;
                    string gasType;
         
                    gasType = ((SDBPATTERNEXLIBLib.IPatternApplication3)serverPatterningApplications[i + 1]).GetGasType();
                    // Created without a correction factor, so it keeps the default of 1.
                    result.Add(new PatterningApplication(name, gasType));
                }
            }
            // Callers get a read-only view, which is empty when no application is applicable.
            return new ReadOnlyCollection<IPatterningApplication>(result);
        }

        public IList<IPatterningApplication> GetPatterningApplications()
        {
            SDBPATTERNEXLIBLib.IPatternApplications serverPatterningApplications = this.patterningInterfacesProvider.GetPatternApplications();

            IList<IPatterningApplication> patterningApplications = new List<IPatterningApplication>();

            for (int i = 0; i < serverPatterningApplications.Count; ++i)
            {
                string name = ((SDBPATTERNEXLIBLib.IPatternApplication)serverPatterningApplications[i + 1]).Name;
              
                string gasType = null;

                gasType = ((SDBPATTERNEXLIBLib.IPatternApplication3)serverPatterningApplications[i + 1]).GetGasType();
                       
                patterningApplications.Add(new PatterningApplication(name, gasType));
            }

            return new ReadOnlyCollection<IPatterningApplication>(patterningApplications);
        }

        public IPatterningApplication GetPatterningApplicationByName(string applicationName)
        {
            // The index comes from one fetch of the collection and is used on a second fetch
            // below, so both fetches must list the applications in the same order.
            int index = this.FindPatternApplicationByName(applicationName);

            if (index < 0)
            {
                throw new SALPatterningException(string.Format("Application '{0}' not found", applicationName));
            }

            SDBPATTERNEXLIBLib.IPatternApplications serverPatterningApplications = this.patterningInterfacesProvider.GetPatternApplications();

            string gasType = null;
       
            gasType = ((SDBPATTERNEXLIBLib.IPatternApplication3)serverPatterningApplications[index + 1]).GetGasType();

            // The name returned is the caller's argument, which matched the server name exactly
            // because the search uses ordinal string equality. The correction factor stays at 1.
            return new PatterningApplication(applicationName, gasType);
        }

        public SDBPATTERNEXLIBLib.PatternApplication GetPatterningApplicationObject(IPatterningApplication patterningApplication)
        {
            SDBPATTERNEXLIBLib.PatternApplication result = null;

            SDBPATTERNEXLIBLib.IPatternApplications serverPatterningApplications = this.patterningInterfacesProvider.GetPatternApplications();

            int index = FindPatternApplicationByName(patterningApplication.ApplicationName);

            // A negative index means no match and leaves result null, so the check below throws. A
            // null entry at a valid index throws the same way.
            if (index >= 0)
            {
                result = serverPatterningApplications[index + 1];
            }

            if (null == result)
            {
                throw new SALPatterningException(string.Format("Pattern application '{0}' is not available", patterningApplication.ApplicationName));
            }

            return result;
        }

        private int FindPatternApplicationByName(string applicationName)
        {
            int index = -1;

            SDBPATTERNEXLIBLib.IPatternApplications serverPatternApplications = this.patterningInterfacesProvider.GetPatternApplications();
            
            // Returns the first match minus one. For example, a match at the second entry gives i
            // = 2 and returns 1, which callers read back as entry 1 + 1. Returns -1 when nothing
            // matches, including when the collection is empty.
            for (int i = 1; i <= serverPatternApplications.Count; ++i)
            {
                if (((SDBPATTERNEXLIBLib.IPatternApplication)serverPatternApplications[i]).Name == applicationName)
                {
                    index = i - 1;
                    break;
                }
            }

            return index;
        }

        private PatterningInterfacesProvider patterningInterfacesProvider;
    }
}
