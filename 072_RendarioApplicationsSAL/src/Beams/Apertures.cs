/*
 * Presents a beam's apertures as a list of IAperture and selects among them in one of two modes
 * fixed at construction. In single-aperture mode the list mirrors the object-model apertures
 * collection and selection goes through ApertureSelected. Otherwise the list is built from the
 * beam current index range and selection goes through BeamCurrentIndexApertureSelected.
 * hasAnyAperture is taken once from the object model's aperture count and makes several getters
 * return -1 or null when there are no apertures. Selecting by beam current compares each available
 * aperture's expected current from the Beam, then sets the index it finds.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Types;
using Rendario.XT.Instrument.gen;
using System;
using System.Collections.Generic;
using Common.SAL.MicroscopeImplementation.xt7;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    internal class Apertures : IApertures
    {
        private readonly OMObjectApertures objectModelApertures;
        private readonly ApertureSelected apertureSelected;
        private readonly AperturesHome aperturesHome;
        private readonly List<IAperture> apertures;
        private readonly Beam beam;
        private readonly OMObjectBeamCurrentsList beamCurrentsList;
        /// <summary>
        /// Stays null until IsIndexedAperture is first read, then caches the probe result.
        /// </summary>
        private bool? isIndexedAperture;
        private readonly bool isSingleAperture;
        private readonly bool hasAnyAperture;
        private readonly BeamCurrentIndexApertureSelected beamCurrentIndexApertureSelected;

        public bool IsIndexedAperture
        {
            get
            {
                // Probes only once: if enumerating the beam currents list throws anything, the
                // beam is treated as not indexed, and later reads return the cached answer.
                if (!isIndexedAperture.HasValue)
                {
                    try
                    {
                        beamCurrentsList.GetEnumerator();
                        isIndexedAperture = true;
                    }
                    catch (Exception)
                    {
                        isIndexedAperture = false;
                    }
                }
                return isIndexedAperture.Value;
            }
        }

        public bool GetApertureAvailabilityByIndex(int apertureIndex)
        {
            // Indexes the list directly, so an index outside 0..Count-1 throws from List rather
            // than as a SALBeamsException.
            return apertures[apertureIndex].IsAvailable;
        }

        public int Count => apertures.Count;

        public IAperture GetApertureByIndex(int index) => apertures[index];

        public int SelectedIndex
        {
            get
            {
                if (!hasAnyAperture)
                    return -1;

                // Uses the same lookup as CurrentSelectedApertureIndex. In single-aperture mode
                // with nothing selected, ApertureSelected.GetIndex throws SALBeamsException.
                return isSingleAperture ? apertureSelected.GetIndex() : beamCurrentIndexApertureSelected.GetIndex();
            }

            set
            {
                // Non-single mode delegates before the hasAnyAperture check, so the "No apertures
                // available" error can only arise in single-aperture mode.
                if (!isSingleAperture)
                {
                    beamCurrentIndexApertureSelected.SetIndex(value);
                    return;
                }

                if (!hasAnyAperture)
                    throw new ArgumentOutOfRangeException("No apertures available");

                try
                {
                    apertureSelected.SetIndex(value);
                }
                catch (UnauthorizedAccessException e)
                {
                    // An UnauthorizedAccessException from the write is reported as an out-of-range
                    // argument when value lies outside 0..Count-1, for example value 5 with Count
                    // 3. Any other value gets it wrapped as SALBeamsException.
                    if (value < 0 || value >= Count)
                    {
                        throw new ArgumentOutOfRangeException(
                            $"The requested index value of {value} is not within the valid range of 0 to {Count - 1}",
                            e);
                    }
                    throw new SALBeamsException($"Cannot set aperture with index {value}", e);
                }
            }
        }

        public Apertures(Beam beam, IBeamCurrentIndex beamCurrentIndex, bool isSingleAperture, ISessionInformation sessionInfo, string aperturesObjectModelName)
        {
            this.beam = beam;

            objectModelApertures = new OMObjectApertures(sessionInfo, aperturesObjectModelName);

            // Child object names hang off the apertures object name: "X.Apertures" gives
            // "X.Apertures.Homed" and "X.Apertures.Index".
            var aperturesHomenObjectName = $"{aperturesObjectModelName}.Homed";
            aperturesHome = new AperturesHome(sessionInfo, aperturesHomenObjectName);

            var apertureSelectedObjectName = $"{aperturesObjectModelName}.Index";
            apertureSelected = new ApertureSelected(sessionInfo, apertureSelectedObjectName, aperturesHome);

            // The beam currents list sits beside the apertures object, not under it. Every
            // ".Apertures" is removed before the suffix is appended, so "X.Apertures" becomes
            // "X.BeamCurrentsList".
            var beamCurrentListObjectName = aperturesObjectModelName.Replace(".Apertures", "") + ".BeamCurrentsList";
            beamCurrentsList = new OMObjectBeamCurrentsList(sessionInfo, beamCurrentListObjectName);

            beamCurrentIndexApertureSelected = new BeamCurrentIndexApertureSelected(beamCurrentIndex);

            this.isSingleAperture = isSingleAperture;
            // Computed once here, so later changes in the object model's aperture count are not
            // seen by the members that check it.
            hasAnyAperture = objectModelApertures.GetNumberOfApertures() > 0;

            apertures = new List<IAperture>();
            // Single-aperture mode wraps each object-model aperture with its 0-based position as
            // ApertureIndex, then returns.
            if (this.isSingleAperture)
            {
                int numberOfApertures = objectModelApertures.GetNumberOfApertures();
                for (int apertureIndex = 0; apertureIndex < numberOfApertures; apertureIndex++)
                {
                    var aperturesObjectModel = objectModelApertures[apertureIndex];
                    var aperture = new Aperture(apertureIndex, aperturesObjectModel);
                    apertures.Add(aperture);
                }
                return;
            }

            // Otherwise the list holds one BeamCurrentIndexAperture per index from Min to Max
            // inclusive, so Min 0 and Max 4 give five entries. When the index control is
            // unavailable, construction fails.
            if (beamCurrentIndexApertureSelected.IsAvailable)
            {
                for (int i = beamCurrentIndexApertureSelected.Min; i <= beamCurrentIndexApertureSelected.Max; i++)
                {
                    apertures.Add(new BeamCurrentIndexAperture(i, beamCurrentIndex));
                }
                return;
            }

            throw new SALBeamsException("Apertures are not available");
        }

        public int CurrentSelectedApertureIndex
        {
            get
            {
                if (!hasAnyAperture)
                    return -1;

                return isSingleAperture ? apertureSelected.GetIndex() : beamCurrentIndexApertureSelected.GetIndex();
            }
        }

        public int GetApertureIndexByBeamCurrent(Current beamCurrent)
        {
            // Zero and negative requests are rejected before any search.
            if (beamCurrent <= 0)
                throw new ArgumentOutOfRangeException($"Invalid beam current of '{beamCurrent}'");

            if (!hasAnyAperture)
                return -1;

            int index = -1;
            double diff = double.MaxValue;
            Current foundCurrent = new Current(-1, SIPrefix.none);
            // A linear search for the smallest absolute difference among available apertures; the
            // strict comparison keeps the first of equal candidates. Example: a 2.5 request
            // against expected currents 1, 3 and 10 gives differences 1.5, 0.5 and 7.5, so the
            // aperture expecting 3 wins if it is available.
            foreach (var aperture in apertures)
            {
                Current current = GetExpectedBeamCurrent(aperture.ApertureIndex);
                double newDiff = Math.Abs(beamCurrent - current);

                if (newDiff < diff && aperture.IsAvailable)
                {
                    index = aperture.ApertureIndex;
                    diff = newDiff;
                    foundCurrent = current;
                }
            }

            // Notify users about the returned value which is a best approximation, but could be widely inaccurate
            if (beamCurrent == 0)
            {
                SalLogger.LogWarning($"Beams.Apertures.GetApertureIndexByBeamCurrent(requestedCurrent={beamCurrent:0.###}); Closest available current = {foundCurrent:0.###}; Notification: A non-zero, positive request value is more meaningful than zero for a Quantity with an exponential range such as Current.");
            }
            else
            {
                // This is the ratio of found to requested current; outside 0.1..10 the warning
                // adds a configuration notice. Finding 3 for a 2.5 request gives 1.2 and a plain
                // warning, while finding 30 gives 12 and the extended one. When no aperture was
                // available, foundCurrent keeps its initial -1, so the ratio is negative, the
                // extended warning is logged and -1 is returned.
                double xOver = foundCurrent / beamCurrent;
                if (xOver > 10.0 || xOver < 0.1)
                {
                    SalLogger.LogWarning($"Beams.Apertures.GetApertureIndexByBeamCurrent(requestedCurrent={beamCurrent:0.###}); Closest available current = {foundCurrent:0.###}; Return-to-Request-ratio = {xOver:0.##E+0}; Notification: This ratio of requested Current to returned Current may indicate an issue in the application, recipe, or tool configuration.");
                }
                else
                {
                    SalLogger.LogWarning($"Beams.Apertures.GetApertureIndexByBeamCurrent(requestedCurrent={beamCurrent:0.###}); Closest available current = {foundCurrent:0.###}; Return-to-Request-ratio = {xOver:0.##};");
                }
            }

            return index;
        }

        public void SetApertureByIndex(int index)
        {
            // Uses the same mode split as the SelectedIndex setter, but without its
            // UnauthorizedAccessException handling.
            if (!isSingleAperture)
            {
                beamCurrentIndexApertureSelected.SetIndex(index);
                return;
            }

            if (!hasAnyAperture)
                throw new ArgumentOutOfRangeException("No apertures available");

            apertureSelected.SetIndex(index);
        }

        public void SelectApertureByBeamCurrent(Current beamCurrent)
        {
            int apertureIndex = GetApertureIndexByBeamCurrent(beamCurrent);
            // A -1 result, meaning no apertures or none available, leaves the current selection
            // unchanged.
            if (apertureIndex >= 0)
            {
                SetApertureByIndex(apertureIndex);
            }
        }

        public IAperture GetApertureByIndexInternal(int index)
        {
            return apertures[index];
        }

        public Current GetExpectedBeamCurrent(int apertureIndex)
        {
            // With no apertures, -1 is passed to the Beam instead of the caller's index.
            if (!hasAnyAperture)
                apertureIndex = -1;

            return beam.GetExpectedBeamCurrent(apertureIndex);
        }

        public Length GetInitialDiameter(int apertureIndex)
        {
            if (!hasAnyAperture)
                return null;

            // Out-of-range indexes throw from the list, and InitialDiameter wraps server failures
            // in SALBeamsException.
            return apertures[apertureIndex].InitialDiameter;
        }

        public DateTime GetAperturesLifetimesLastResetDate()
        {
            return objectModelApertures.GetAperturesLifetimesLastResetDate();
        }
    }

    /// <summary>
    /// Wraps one server aperture and keeps the 0-based position it had in the object-model
    /// collection.
    /// </summary>
    internal class Aperture : IAperture
    {
        private readonly Rendario.XT.Instrument.gen.IAperture serverAperture;

        internal Aperture(int apertureIndex, Rendario.XT.Instrument.gen.IAperture serverAperture)
        {
            this.serverAperture = serverAperture;
            ApertureIndex = apertureIndex;
        }

        public int ApertureIndex { get; private set; }

        public Length InitialDiameter
        {
            get
            {
                try
                {
                    // The server's raw diameter is turned into a Length quantity, and any
                    // exception becomes SALBeamsException.
                    return new Rendario.Common.Quantities.Length(serverAperture.InitialDiameter);
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get aperture diameter", ex);
                }
            }
        }

        public int LifeTime
        {
            get
            {
                try
                {
                    return serverAperture.LifeTime;
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot get aperture Lifetime", ex);
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                try
                {
                    return serverAperture.Available;
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot GET aperture Availability", ex);
                }
            }
            set
            {
                try
                {
                    serverAperture.Available = value;
                }
                catch (Exception ex)
                {
                    throw new SALBeamsException("Cannot SET aperture Availability", ex);
                }
            }
        }

        /// <summary>
        /// Reads the same server flag as the IsEnabled getter but lets server exceptions pass
        /// through unwrapped. GetApertureIndexByBeamCurrent and GetApertureAvailabilityByIndex read
        /// this property.
        /// </summary>
        public bool IsAvailable =>  serverAperture.Available;
    }
}
