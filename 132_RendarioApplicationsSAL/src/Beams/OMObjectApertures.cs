/*
 * Reads the aperture collection: its count, single apertures by zero-based index, and the date the
 * aperture lifetimes were last reset. COM failures become SALBeamsException, and the count and
 * date reads are logged.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectApertures : ObjectModelObject
    {
        internal OMObjectApertures(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        internal int GetNumberOfApertures()
        {
            try
            {
                var tmpApertures = (IApertures)OMObject;
                // A null object model gives a count of 0 instead of an error.
                int retVal = tmpApertures != null ? tmpApertures.Count : 0;

                LogObjectModelPropertyGet("Count", retVal.ToString());

                return retVal;
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get the number of apertures", ex);
            }
        }

        internal IAperture this[int index]
        {
            get
            {
                // SAL indices start at 0 and the instrument's at 1, so index 0 reads aperture 1.
                var instrumentIndex = index + 1;
                try
                {
                    var apertures = (IApertures)OMObject;
                    var aperture = apertures[instrumentIndex];
                    return aperture;
                }
                catch (COMException ex)
                {
                    // The message gives the instrument's one-based index, so a failure for index 2
                    // mentions 3.
                    throw new SALBeamsException(string.Format("Cannot get aperture with index {0}", instrumentIndex), ex);
                }
            }
        }

        internal DateTime GetAperturesLifetimesLastResetDate()
        {
            try
            {
                String objectString = ((IApertures)OMObject).GetLastResetDate();
                // TryParseExact leaves DateTime.MinValue when the text does not match, so an
                // unparseable date comes back as MinValue, not as an error.
                DateTime lastResetDate = DateTime.MinValue;

                // Expected text is an abbreviated English month, two-digit day, comma, four-digit
                // year, two spaces, then a 12-hour time with an AM/PM designator.
                DateTime.TryParseExact(
                   objectString,
                   "MMM dd, yyyy  hh:mm tt",
                   CultureInfo.InvariantCulture,
                   DateTimeStyles.None,
                   out lastResetDate);

                LogObjectModelPropertyGet("AperturesLifeTimeReset", lastResetDate.ToString());

                return lastResetDate;
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get the last apertures life times reset date", ex);
            }
        }
    }
}
