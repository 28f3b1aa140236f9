/*
 * Finds the first matching calibrated magnification and returns a placeholder built with (0, 0, 0)
 * instead of null, so callers can read its values directly.
 */
using System;
using System.Collections.Generic;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    public static class ListOfCalibratedMagnificationsExtensions
    {
        public static CalibratedMagnification FindOrNonNullDefault(this List<CalibratedMagnification> list, Predicate<CalibratedMagnification> match)
        {
            var cm = list.Find(match);
            if (cm == null)
                cm = new CalibratedMagnification(0, 0, 0);

            return cm;
        }
    }
}
