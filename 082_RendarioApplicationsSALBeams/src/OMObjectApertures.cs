/*
 * Reads the aperture collection of the object model: its count, single apertures by zero-based
 * index, and the date the aperture lifetimes were last reset. COMExceptions become
 * SALBeamsException, and the count and date reads are logged as property gets.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectApertures : ObjectModelObject
    {
        internal OMObjectApertures(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        internal int GetNumberOfApertures()
        {
            int numberOfApertures;

            try
            {
                var apertures = (Rendario.XT.Instrument.gen.IApertures)OMObject;
                // A null object-model item counts as zero apertures instead of failing.
                numberOfApertures = apertures != null ? apertures.Count : 0;
                LogObjectModelPropertyGet("Count", numberOfApertures.ToString());
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get the number of apertures", ex);
            }

            return numberOfApertures;
        }

        internal Rendario.XT.Instrument.gen.IAperture this[int index]
        {
            get
            {
                // Callers index from zero while the object-model collection starts at one, so
                // index 0 fetches item 1; the error message reports the one-based number.
                int apertureIndex = index + 1;

                try
                {
                    return ((XT.Instrument.gen.IApertures)OMObject)[apertureIndex];
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException(string.Format("Cannot get aperture with index {0}", apertureIndex), ex);
                }
            }
        }

        internal DateTime GetAperturesLifetimesLastResetDate()
        {
            DateTime lastResetDate;

            try
            {
                XT.Instrument.gen.IApertures ia = (XT.Instrument.gen.IApertures)OMObject;
                string lastResetDateString = ia.GetLastResetDate();
                // MinValue is also the result when parsing fails. TryParseExact's return value is
                // ignored, and it leaves MinValue in its out value on failure. Any text that does
                // not match the exact pattern, with two spaces before the hour and an AM/PM
                // marker, is therefore logged and returned as MinValue and not reported as an
                // error.
                lastResetDate = DateTime.MinValue;

                // Using explicit ParseExact to be independant of the Windows culture
                DateTime.TryParseExact(lastResetDateString,
                                        "MMM dd, yyyy  hh:mm tt",
                                        CultureInfo.InvariantCulture,
                                        DateTimeStyles.None,
                                        out lastResetDate);
                LogObjectModelPropertyGet("AperturesLifeTimeReset", lastResetDate.ToString());
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get the last apertures life times reset date", ex);
            }

            return lastResetDate;
        }
    }
}
