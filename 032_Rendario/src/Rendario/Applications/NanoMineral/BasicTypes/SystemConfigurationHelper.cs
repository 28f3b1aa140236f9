using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    public static class SystemConfigurationHelper
    {
        /// <summary>
        ///     Filters out duplicate system configurations
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<SystemConfiguration> Distinct(this IEnumerable<SystemConfiguration> source)
        {
            // Create an empty list to add our system configurations to
            var retList = new List<SystemConfiguration>();
            foreach (var systemConf in source)
            {
                if (retList.Any(x => x.Equals(systemConf)))
                {
                    continue;
                }

                retList.Add(systemConf);
            }

            return retList;
        }
    }
}
