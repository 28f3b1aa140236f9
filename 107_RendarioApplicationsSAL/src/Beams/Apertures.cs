/*
 * Models the apertures of one beam as ten in-memory slots and tracks which one is selected. It
 * picks an aperture by beam current: for each slot it asks the owning Beam for the expected
 * current and takes the closest one that is available. ApertureSelected and AperturesHome are
 * small companions that store or return fixed values and touch no hardware. Because Apertures
 * calls back into the Beam, it only works once the concrete Beam subclass is fully constructed.
 */
using System;
using System.Collections.Generic;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class Apertures : IApertures
    {
        private readonly List<Aperture> apertures;

        /// <summary>
        /// Owning beam, used as the source of expected current per aperture index. It must
        /// implement GetExpectedBeamCurrentByIndex for every index below apertureCount.
        /// </summary>
        private readonly Beam beam;

        /// <summary>
        /// Kept within 0..Count-1 by the SelectedIndex setter; starts at 0.
        /// </summary>
        private int selectedApertureIndex;

        /// <summary>
        /// Fixes both the number of slots created in the constructor and the bound of the
        /// nearest-current search, so the two always agree.
        /// </summary>
        private const int apertureCount = 10;

        public bool IsIndexedAperture => true;


        /// <summary>
        /// Relies on the list indexer for bounds, so an index outside 0..9 throws
        /// ArgumentOutOfRangeException from List rather than returning false.
        /// </summary>
        public bool GetApertureAvailabilityByIndex(int apertureIndex)
        {
            return apertures[apertureIndex].IsAvailable;
        }

        public int Count => apertures.Count;


        public IAperture GetApertureByIndex(int index)
        {
            return apertures[index];
        }

        public int SelectedIndex
        {
            get => selectedApertureIndex;
            set
            {
                // With ten apertures, 9 is accepted and 10 or -1 throws, leaving the previous
                // selection unchanged.
                if (value >= 0 && value < apertures.Count)
                {
                    selectedApertureIndex = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException(
                        $"The requested index value of {value} is not within the valid range of 0 to {Count - 1}");
                }
            }
        }

        /// <summary>
        /// Only stores the beam reference and does not call into it, so it can run inside the Beam
        /// base constructor before the subclass is ready.
        /// </summary>
        public Apertures(Beam beam, ISessionInformation sessionInfo, string aperturesObjectModelName)
        {
            this.beam = beam;

            selectedApertureIndex = 0;

            apertures = new List<Aperture>(apertureCount);
            for (var i = 0; i < apertureCount; i++)
            {
                apertures.Add(new Aperture());
            }
        }

        public int CurrentSelectedApertureIndex => 1;

        /// <summary>
        /// Nearest-match search. For a request of 1.0 with expected currents 0.5, 1.2 and 3.0 at
        /// indices 0 to 2, the differences are 0.5, 0.2 and 2.0, so it picks index 1. If index 1 is
        /// unavailable it picks index 0. The strict &lt; keeps the lowest index on a tie. It
        /// returns -1 when no aperture is available.
        /// </summary>
        public int GetApertureIndexByBeamCurrent(Current beamCurrent)
        {
            // Zero and negative currents are rejected before any beam call.
            if (beamCurrent <= 0)
            {
                throw new ArgumentOutOfRangeException($"Invalid beam current of '{beamCurrent}'");
            }

            int beamCurrentSelectedApertureIndex = -1;
            // Starting at Double.MaxValue lets the first available aperture always win its first
            // comparison.
            var minDifference = Double.MaxValue;
            for (var apertureIndex = 0; apertureIndex < apertureCount; ++apertureIndex)
            {
                var apertureCurrent = beam.GetExpectedBeamCurrentByIndex(apertureIndex);

                var difference = Math.Abs(beamCurrent - apertureCurrent);
                if (difference < minDifference && apertures[apertureIndex].IsAvailable)
                {
                    beamCurrentSelectedApertureIndex = apertureIndex;
                    minDifference = difference;
                }
            }

            return beamCurrentSelectedApertureIndex;
        }

        public void SetApertureByIndex(int index)
        {
            SelectedIndex = index;
        }

        public void SelectApertureByBeamCurrent(Current beamCurrent)
        {
            // A result of -1 means no available aperture, and the selection is then left as it was
            // without an error.
            int apertureBeemCurrentIndex = GetApertureIndexByBeamCurrent(beamCurrent);
            if (apertureBeemCurrentIndex >= 0)
            {
                SetApertureByIndex(apertureBeemCurrentIndex);
            }
        }

        /// <summary>
        /// Returns the concrete Aperture for callers inside the assembly, where GetApertureByIndex
        /// only exposes IAperture.
        /// </summary>
        public Aperture GetApertureByIndexInternal(int index)
        {
            return apertures[index];
        }

        /// <summary>
        /// Delegates to the beam's per-index prediction. Indices at or above Count are rejected
        /// here before the beam is asked.
        /// </summary>
        public Current GetExpectedBeamCurrent(int apertureIndex)
        {
            if (apertureIndex >= Count)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            return beam.GetExpectedBeamCurrentByIndex(apertureIndex);
        }

        public Length GetInitialDiameter(int apertureIndex)
        {
            return apertures[apertureIndex].InitialDiameter;
        }

        public DateTime GetAperturesLifetimesLastResetDate()
        {
            return DateTime.MinValue;
        }
    }

    internal class ApertureSelected
    {
        private AperturesHome aperturesHomedControl;

        internal ApertureSelected(ISessionInformation sessionInfo, string apertureIndexObjectName, AperturesHome aperturesHomedControl)
        {
            this.aperturesHomedControl = aperturesHomedControl;
        }

        internal void SetIndex(int apertureIndex)
        {
            lock (this)
            {
            }
        }

        /// <summary>
        /// Any COMException is wrapped in SALBeamsException so that callers see a single exception
        /// type.
        /// </summary>
        internal int GetIndex()
        {
            try
            {
                return 1;
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                throw new SALBeamsException("Cannot get aperture index", exception);
            }
        }

        private void MakeApertureControllable()
        {
        }
    }

    internal class AperturesHome
    {
        internal AperturesHome(ISessionInformation sessionInfo, string aperturesHomeObjectName)
        {
        }

        internal bool AreAperturesHomed()
        {
            return true;
        }

        /// <summary>
        /// Blocks the calling thread for one second and returns.
        /// </summary>
        internal void HomeApertures()
        {
            System.Threading.Thread.Sleep(1000);
        }
    }
}
