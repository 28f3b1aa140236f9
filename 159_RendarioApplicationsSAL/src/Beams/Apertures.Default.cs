/*
 * Presents the selectable apertures of one beam and sends index selection to one of two object
 * model mechanisms, chosen by the isSingleAperture flag. When the flag is set, each object model
 * aperture is wrapped in an Aperture and selection goes through the "<name>.Index" object.
 * Otherwise the list holds one BeamCurrentIndexAperture per beam current index from Min to Max,
 * and selection goes through BeamCurrentIndexApertureSelected. The list, the mode and
 * hasAnyAperture are fixed in the constructor and read by every later call.
 * GetApertureIndexByBeamCurrent asks the Beam for each entry's expected current and returns the
 * nearest available entry, which SelectApertureByBeamCurrent then applies.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.XT.Common.gen;


namespace Rendario.Applications.SAL.Beams
{
    internal class Apertures : IApertures
    {
        #region members

        /// <summary>
        /// Object model aperture collection; it supplies the aperture count, the server aperture at
        /// each index and the lifetime reset date.
        /// </summary>
        private readonly OMObjectApertures objectModelApertures;
        /// <summary>
        /// Selection through the "&lt;name&gt;.Index" object; only single-aperture mode reads or
        /// writes it.
        /// </summary>
        private readonly ApertureSelected apertureSelected;
        /// <summary>
        /// Wrapper for "&lt;name&gt;.Homed"; within this class it is only passed to
        /// apertureSelected.
        /// </summary>
        private readonly AperturesHome aperturesHome;
        /// <summary>
        /// Filled once by the constructor. In single-aperture mode, list position k holds object
        /// model aperture k; in beam-current mode, position k is built from index Min + k.
        /// </summary>
        private readonly List<IAperture> apertures;

        /// <summary>
        /// Source of the expected beam current for each aperture index.
        /// </summary>
        private readonly Beam beam;
        private readonly OMObjectBeamCurrentsList beamCurrentsList;
        /// <summary>
        /// Cached result of the indexing probe; it stays null until IsIndexedAperture is first
        /// read.
        /// </summary>
        private bool? isIndexedAperture;
        private readonly bool isSingleAperture;
        /// <summary>
        /// True when the object model reports at least one aperture; it is fixed at construction
        /// and checked in both modes.
        /// </summary>
        private readonly bool hasAnyAperture;
        private readonly BeamCurrentIndexApertureSelected beamCurrentIndexApertureSelected;

        #endregion

        #region properties

        public bool IsIndexedAperture
        {
            get
            {
                // The probe runs only on the first read. Any exception from enumerating the beam
                // currents list is taken as no indexing support and cached as false.
                if (!this.isIndexedAperture.HasValue)
                {
                    try
                    {
                        // For some reason, this throws an exception if indexing is not supported.
                        this.beamCurrentsList.GetEnumerator();
                        this.isIndexedAperture = true;
                    }
                    catch (Exception)
                    {
                        this.isIndexedAperture = false;
                    }
                }
                return this.isIndexedAperture.Value;
            }
        }

        public bool GetApertureAvailabilityByIndex(int apertureIndex)
        {
            // Uses the list position, so an index outside 0 to Count - 1 throws from the List
            // indexer; each entry must also implement IIsAvailable, or the cast throws.
            return ((IIsAvailable) this.apertures[apertureIndex]).IsAvailable;
        }
        #endregion

        #region constructors
        public int Count { get { return this.apertures.Count; } }

        public IAperture GetApertureByIndex(int index)
        {
            return this.apertures[index];
        }

        /// <summary>
        /// Selects the aperture.
        /// </summary>
        /// <value>
        /// The aperture setting.
        /// </value>
        public int SelectedIndex
        {
            get
            {
                // Both index getters return -1 when the object model has no apertures, even in
                // beam-current mode.
                if ( ! this.hasAnyAperture)
                {
                    return -1;
                }
                if (! isSingleAperture)
                {
                    return this.beamCurrentIndexApertureSelected.GetIndex();
                }
                return this.apertureSelected.GetIndex();
            }
            set
            {
                // In beam-current mode the value goes straight to the beam current index, without
                // the hasAnyAperture check.
                if (! isSingleAperture)
                {
                    this.beamCurrentIndexApertureSelected.SetIndex(value);
                }
                else
                {
                    if (!this.hasAnyAperture)
                    {
                        throw new ArgumentOutOfRangeException("No apertures available");
                    }
                    try
                    {
                        this.apertureSelected.SetIndex(value);
                    }
                    catch (UnauthorizedAccessException fe)
                    {
                        // An UnauthorizedAccessException from the server is reclassified here.
                        // With Count 3, a value of 5 gives an ArgumentOutOfRangeException naming
                        // the range 0 to 2, while an in-range value gives a SALBeamsException.
                        if (value < 0 || value >= this.Count)
                        {
                            throw new ArgumentOutOfRangeException(string.Format("The requested index value of {0} is not within the valid range of 0 to {1}", value, this.Count - 1), fe);
                        }
                        throw new SALBeamsException(string.Format("Cannot set aperture with index {0}", value), fe);
                    }
                }
            }
        }

        /// <summary>
        /// Builds all object model wrappers from aperturesObjectModelName and then fills the
        /// aperture list for the chosen mode; aperturesHome must exist before apertureSelected,
        /// which takes it.
        /// </summary>
        public Apertures(Beam beam, IBeamCurrentIndex beamCurrentIndex, bool isSingleAperture, ISessionInformation sessionInfo, string aperturesObjectModelName)
        {
            this.beam = beam;
            this.objectModelApertures = new OMObjectApertures(sessionInfo, aperturesObjectModelName);
            var serverAperturesHomeObjModelsName = aperturesObjectModelName + ".Homed";
            this.aperturesHome = new AperturesHome(sessionInfo, serverAperturesHomeObjModelsName);
            var serverApertureSelectedObjModelsName = aperturesObjectModelName + ".Index";
            this.apertureSelected = new ApertureSelected(sessionInfo, serverApertureSelectedObjModelsName, this.aperturesHome);
            // Derives the sibling name by removing ".Apertures", so "X.Apertures" becomes
            // "X.BeamCurrentsList"; Replace removes every occurrence in the name.
            string ionBeamCurrentsListOMKeys = aperturesObjectModelName.Replace(@".Apertures", "") + ".BeamCurrentsList";
            this.beamCurrentsList = new OMObjectBeamCurrentsList(sessionInfo, ionBeamCurrentsListOMKeys);
            this.beamCurrentIndexApertureSelected = new BeamCurrentIndexApertureSelected(beamCurrentIndex);

            /* There are some cases where you cannot set apertures by index and even
             * cannot detect that you can. E.g. there is just one aperture, but at the
             * same time there is beam current index selected.
             * 
             * Means: if all of the apertures share the same PIN (ior lives only on this
             * server - inline size smaller than 2 for Apertures) than you should not try
             * to work on Apertures itself... Use beam current IOR... Instead.
             * 
             * This means - there is an aperture property (as it is exend from RetractableObjectParameterInt)
             * you need to check when Apertures is created. When it says it is inline
             * then you need to set Apertures interface condition accordingly to ‘multiple’
             * or ‘single’ or ‘beam currents’. */ 
            this.isSingleAperture = isSingleAperture;

            hasAnyAperture = objectModelApertures.GetNumberOfApertures() > 0;
            
            this.apertures = new List<IAperture>();
            if (this.isSingleAperture)
            {
                // Each Aperture keeps its loop index as ApertureIndex, so list position and
                // ApertureIndex agree in this mode.
                int apertureCount = objectModelApertures.GetNumberOfApertures();
                for (int apertureIndex = 0; apertureIndex < apertureCount; apertureIndex++)
                {
                    var aperture = this.objectModelApertures[apertureIndex];
                    var apertureObject = new Aperture(apertureIndex, aperture);
                    this.apertures.Add(apertureObject);
                }
            }
            else 
            {
                if (beamCurrentIndexApertureSelected.IsAvailable)
                {
                    // Min and Max are both included, so Min 0 and Max 4 give five entries.
                    for (var currentIndex = beamCurrentIndexApertureSelected.Min;
                        currentIndex <= beamCurrentIndexApertureSelected.Max;
                        currentIndex++)
                    {
                        this.apertures.Add(new BeamCurrentIndexAperture(currentIndex, beamCurrentIndex));
                    }
                }
                else
                {
                    // Beam-current mode with no usable beam current index leaves the object
                    // unconstructed.
                    throw new SALBeamsException("Apertures are not available");
                }
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Same routing as the SelectedIndex getter.
        /// </summary>
        public int CurrentSelectedApertureIndex
        {
            get
            {
                if ( ! this.hasAnyAperture)
                {
                    return -1;
                }

                if (!this.isSingleAperture)
                {
                    return this.beamCurrentIndexApertureSelected.GetIndex();
                }
                return this.apertureSelected.GetIndex();
            }
        }

        public int GetApertureIndexByBeamCurrent(Current beamCurrent)
        {
            // Zero and negative requests are rejected before the no-aperture check, so they throw
            // even when the list is empty.
            if ((Quantity) beamCurrent <= 0)
            {

                //PAL-348: Fix throw exception when get aperture index for beam current zero.  
                //No need to get closest available current because all lenses are zero when beam current = 0.
               throw new ArgumentOutOfRangeException(string.Format("Invalid beam current of '{0}'", beamCurrent));
            }

            if ( ! this.hasAnyAperture)
            {
                return -1;
            }
            // Sentinel values: index -1 and a current of -1 remain if no available entry is found.
            int minIndex = -1;
            double minBeamCurrentDelta = double.MaxValue;
            Current closestAvailableCurrent = new Current(-1,SIPrefix.eBase);
            // Keeps the available entry with the smallest absolute difference, and the strict
            // comparison keeps the earlier entry on a tie. For example, a request of 1.0 against
            // expected currents of 0.5, 1.2 and 3.0 gives differences of 0.5, 0.2 and 2.0, so the
            // second entry wins.
            foreach (var aperture in this.apertures)
            {
                var expectedBeamCurrentResult = GetExpectedBeamCurrent(aperture.ApertureIndex);
                double differenceValue = Math.Abs((Quantity)(beamCurrent - expectedBeamCurrentResult));
                if (differenceValue < minBeamCurrentDelta && ((IIsAvailable)aperture).IsAvailable)
                {
                    minIndex = aperture.ApertureIndex;
                    minBeamCurrentDelta = differenceValue;
                    closestAvailableCurrent = expectedBeamCurrentResult;
                }
            }

            if ((Quantity)beamCurrent == 0)
            {
                SalLogger.LogWarning(string.Format(
                        "Beams.Apertures.GetApertureIndexByBeamCurrent(requestedCurrent={0:0.###}); Closest available current = {1:0.###}; Notification: A non-zero, positive request value is more meaningful than zero for a Quantity with an exponential range such as Current.",
                     beamCurrent, closestAvailableCurrent));
            }
            else
            {
                const double alertThreshold = 10.0;
                // Ratio of the chosen current to the requested one; outside 0.1 to 10 the log adds
                // a notification. A request of 1.0 answered by 20.0 gives 20 and takes that
                // branch, and so does the -1 sentinel, which gives a negative ratio.
                double returnOverRequestRatio = closestAvailableCurrent / beamCurrent;
                if ( returnOverRequestRatio > alertThreshold || returnOverRequestRatio < 1.0/alertThreshold )
                {
                    SalLogger.LogWarning(string.Format("Beams.Apertures.GetApertureIndexByBeamCurrent(requestedCurrent={0:0.###}); Closest available current = {1:0.###}; Return-to-Request-ratio = {2:0.##E+0}; Notification: This ratio of requested Current to returned Current may indicate an issue in the application, recipe, or tool configuration.",
                         beamCurrent, closestAvailableCurrent, returnOverRequestRatio));
                }
                else
                {
                // Inside the band the method still logs a warning with the ratio, so every call
                // that gets past the no-aperture check logs once.
                SalLogger.LogWarning(string.Format("Beams.Apertures.GetApertureIndexByBeamCurrent(requestedCurrent={0:0.###}); Closest available current = {1:0.###}; Return-to-Request-ratio = {2:0.##};",
                    beamCurrent, closestAvailableCurrent, returnOverRequestRatio));
                }
            }
            return minIndex;
        }

        /// <summary>
        /// Sets Current aperture according to given index 
        /// </summary>
        /// <param name="index"> new index</param>
        public void SetApertureByIndex(int index)
        {
            // Routes the same way as the SelectedIndex setter, but passes server exceptions on
            // without reclassifying them.
            if ( ! this.isSingleAperture )
            {
                this.beamCurrentIndexApertureSelected.SetIndex(index);
            }
            else
            {
                if (!this.hasAnyAperture)
                {
                    throw new ArgumentOutOfRangeException("No apertures available");
                }
                this.apertureSelected.SetIndex(index);
            }
        }

        public void SelectApertureByBeamCurrent(Current beamCurrent)
        {
            int apertureIndex = GetApertureIndexByBeamCurrent(beamCurrent);
            // A -1 result, from no apertures or no available entry, leaves the selection
            // unchanged.
            if (apertureIndex >= 0)
            {
                SetApertureByIndex(apertureIndex);
            }
        }
        #endregion



        /// <summary>
        /// Same list lookup as GetApertureByIndex.
        /// </summary>
        public IAperture GetApertureByIndexInternal(int index)
        {
            return apertures[index];
        }

        public Current GetExpectedBeamCurrent(int apertureIndex)
        {
            if ( ! this.hasAnyAperture )
            {
                // With no apertures, the beam is asked for index -1 whatever index was passed.
                apertureIndex = -1;
            }

            return this.beam.GetExpectedBeamCurrent(apertureIndex);
        }

        public Length GetInitialDiameter(int apertureIndex)
        {
            if ( ! hasAnyAperture)
            {
                // Returns null rather than throwing when no apertures exist; otherwise the index
                // is a list position.
                return null;
            }
            return this.apertures[apertureIndex].InitialDiameter;
        }

        public DateTime GetAperturesLifetimesLastResetDate()
        {
            return this.objectModelApertures.GetAperturesLifetimesLastResetDate();
        }
    }
}
