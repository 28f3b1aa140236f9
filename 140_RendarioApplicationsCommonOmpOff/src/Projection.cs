/*
 * Simulates the projection system offline from fixed tables of 25 camera lengths and of nominal
 * magnifications for the low-magnification, small-angle and Mh sub modes. The static constructor
 * appends the magnification tables in that order. Every lookup numbers the possibly filtered list
 * from 1, so a magnification index is a position in that whole list, not within one objective lens
 * mode. Magnification reads and writes go through MagnificationIndex and the Column's objective
 * lens mode. Projection mode and instrument mode decide which entries are exposed, and series and
 * XL mode changes are reported back through the Column.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Projection : OmpBaseOffline, IProjection
    {
        #region Constructors and destructors

        /// <summary>
        /// Keeps the instrument so FilteredMagnifications can read its mode on every lookup.
        /// </summary>
        internal Projection(Instrument instrument)
        {
            _instrument = instrument;
        }

        #endregion

        #region Fields

        private readonly Instrument _instrument;
        private Interface.MagnificationSeries _magnificationSeries;        

        /// <summary>
        /// 1-based position in AllCameraLengths, so the default of 1 selects 0.014.
        /// </summary>
        public int CameraLengthIndex { get; set; } = 1;

        /// <summary>
        /// 1-based global index. Magnification can only read it when it is a key of the current
        /// objective mode's table.
        /// </summary>
        private uint _magnificationIndex = OfflineConfiguration.InitialMagnificationIndex;
        private bool _xlModeOn;
        #endregion

        /// <summary>
        /// C# runs static field initializers before this body, so the nominal arrays declared below
        /// are already filled when it uses them. The append order fixes the indices: Lm values get
        /// 1 to 16, Sa values 17 to 38 and Mh values 39 to 41.
        /// </summary>
        static Projection()
        {
            AllCameraLengths = new List<double>
            {
                0.014, 0.019, 0.027, 0.035, 0.047, 0.06, 0.077, 0.098, 0.125, 0.16, 0.205, 0.26, 0.33, 0.415, 0.524,
                0.658, 0.844, 1.076, 1.365, 1.734, 2.201, 2.796, 3.55, 4.457, 5.674
            };

            AllMagnifications = new List<MagnificationData>();
            PopulateMagnifications(_nominalLmMagnifications, OpticalSubMode.LowMagnification, ObjectiveLensMode.Lm);
            PopulateMagnifications(_nominalSaMagnifications, OpticalSubMode.SmallAngle, ObjectiveLensMode.Sa);
            // Mh entries are registered under ObjectiveLensMode.Sa, so they extend the Sa table
            // instead of forming their own.
            PopulateMagnifications(_nominalMhMagnifications, OpticalSubMode.Mh, ObjectiveLensMode.Sa);
        }

        #region Methods


        private static readonly double[] _nominalLmMagnifications =
        {
            // lowmags
            25, 34, 46, 62, 84, 115, 155, 210, 280, 380, 510, 700, 940, 1300, 1700, 2300
        };

        private static readonly double[] _nominalSaMagnifications =
        {
            // SA10
            4300, 5500, 7000, 8600, 11000,
            // saMAGS
            14000, 17500, 22500, 28500, 36000, 46000, 58000, 74000, 94000, 120000, 150000, 190000, 245000, 310000, 390000, 500000, 630000
        };

        private static readonly double[] _nominalMhMagnifications =
        {
            650000, 820000, 1050000
        };

        private static void PopulateMagnifications(IEnumerable<double> nominalValues, OpticalSubMode opticalSubMode, ObjectiveLensMode objectiveLensMode)
        {
            foreach (var value in nominalValues)
            {
                AllMagnifications.Add(new MagnificationData(value, opticalSubMode, objectiveLensMode));
            }
        }

        /// <summary>
        /// Numbers every filtered entry from 1 before filtering by mode, so keys keep their global
        /// positions: the Lm table has keys 1 to 16 and the Sa table starts at 17. SortedList
        /// orders the entries by key, and because each source table is ascending, values rise with
        /// keys.
        /// </summary>
        private IReadOnlyDictionary<uint, double> GetMagnifications(ObjectiveLensMode objectiveLensMode)
        {
            return new SortedList<uint, double>(FilteredMagnifications.Select((m, index) => new { Index = (uint)(index + 1), Data = m })
                .Where(x => x.Data.ObjectiveLensMode == objectiveLensMode)
                .ToDictionary(x => x.Index, y => y.Data.Value));
        }


        /// <summary>
        /// Uses the same numbering and filtering as GetMagnifications, but wraps each entry in a
        /// new Magnification whose display and nominal values are both the table value.
        /// </summary>
        private IReadOnlyDictionary<uint, IMagnification> GetFullMagnifications(ObjectiveLensMode objectiveLensMode)
        {
            return new SortedList<uint, IMagnification>(FilteredMagnifications.Select((m, index) => new {Index = (uint) (index + 1), Data = m})
                .Where(x => x.Data.ObjectiveLensMode == objectiveLensMode)
                .ToDictionary(x => x.Index, y => (IMagnification) new Magnification
                {
                    Index = y.Index, DisplayValue = y.Data.Value, NominalMagnification = y.Data.Value,
                    OpticalSubMode = y.Data.OpticalSubMode, ObjectiveLensMode = y.Data.ObjectiveLensMode
                }));
        }

        /// <summary>
        /// Returns the smallest magnification at or above value in the current objective mode. It
        /// returns the largest entry when value is above every entry, and 0 only when the mode
        /// has no entries.
        /// </summary>
        private uint GetNearestMagIndex(double value)
            => GetMagnifications(Column.Mode.ObjectiveLensMode).Where(m => m.Value >= value).Select(m => m.Key)
                .DefaultIfEmpty(GetMagnifications(Column.Mode.ObjectiveLensMode).Keys.LastOrDefault()).First(); // largest entry if nothing found

        private void OnMagnificationChanged()
        {
            MagnificationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised with ?. because the event has no default handler and may be null.
        /// </summary>
        internal void OnFullScanFieldOfViewChanged()
        {
            FullScanFieldOfViewChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Implementation of IProjection

        public event EventHandler<EventArgs> MagnificationChanged;
        public event EventHandler<EventArgs> FullScanFieldOfViewChanged;

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless CameraLengthIndex is between 1 and 25.
        /// </summary>
        public double CameraLength => AllCameraLengths[CameraLengthIndex - 1];

        public IList<double> CameraLengths => FilterCameraLengths(AllCameraLengths);

        internal static List<double> AllCameraLengths { get; }

        /// <summary>
        /// Numbers the filtered lengths from 1 and tags them with the Column's current objective
        /// lens mode, so Column must be set.
        /// </summary>
        public IList<ICameraLength> CameraLengthsFull => CreateCameraLengthsFull(FilterCameraLengths(AllCameraLengths), Column.Mode.ObjectiveLensMode);

        /// <summary>
        /// Both overloads return the shared static list itself for any argument, not a copy, so a
        /// change made through the result is seen by every Projection.
        /// </summary>
        public IList<double> GetCameraLengths(ProbeMode? probeMode)
        {
            return AllCameraLengths;
        }

        public IList<double> GetCameraLengths(ObjectiveLensMode objectiveLensMode)
        {
            return AllCameraLengths;
        }

        /// <summary>
        /// Unlike CameraLengthsFull, the two overloads here skip the imaging-mode filter. This one
        /// takes the mode from the Column, and the next one uses its argument.
        /// </summary>
        public IList<ICameraLength> GetCameraLengthsFull(ProbeMode? probeMode)
        {
            return CreateCameraLengthsFull(AllCameraLengths, Column.Mode.ObjectiveLensMode);
        }

        public IList<ICameraLength> GetCameraLengthsFull(ObjectiveLensMode objectiveLensMode)
        {
            return CreateCameraLengthsFull(AllCameraLengths, objectiveLensMode);
        }

        /// <summary>
        /// The getter throws KeyNotFoundException when the index is not a key of the current mode's
        /// table, for example index 5 in Sa mode. The setter snaps to a table entry: in Sa mode,
        /// 30000 becomes index 26 (36000), and 2000000 becomes the last key, 41, or 38 when Mh is
        /// filtered out.
        /// </summary>
        public double Magnification { get => GetMagnifications(Column.Mode.ObjectiveLensMode)[_magnificationIndex]; set => MagnificationIndex = GetNearestMagIndex(value); }
        public Interface.IProjectionAlignments Alignments => throw new NotImplementedException();

        /// <summary>
        /// The lambda captures the counter and ToList enumerates once in order, so indices come out
        /// as 1..n. Each call starts a fresh counter.
        /// </summary>
        private static IList<ICameraLength> CreateCameraLengthsFull(IEnumerable<double> cameraLengths, ObjectiveLensMode objectiveLensMode)
        {
            uint index = 1;
            return cameraLengths
                .Select(displayValue => (ICameraLength) new CameraLength
                {
                    Index = index++, DisplayValue = displayValue, NominalCameraLength = displayValue,
                    ObjectiveLensMode = objectiveLensMode
                }).ToList();
        }
        /// <summary>
        /// Filters values returned by CameraLengths property to return appropriate set based on Projection mode.
        /// </summary>
        /// <param name="cameraLengthsList">Full list of camera lengths which will be returned outside Imaging mode.</param>
        /// <returns>If Projection mode is not set to Imaging - the passed cameraLengths list is returned as is. 
        /// Otherwise empty list is returned.</returns>
        /// <remarks>In real implementation this code should return proper set - taking into account objective excitation and probe mode.</remarks> 
        private IList<T> FilterCameraLengths<T>(IList<T> cameraLengthsList)
        {
            if (Mode != ProjectionMode.ImagingMode)
            {
                return cameraLengthsList;
            }
            return new List<T>();
        }

        public IReadOnlyDictionary<uint, double> GetTemMagnifications(ObjectiveLensMode objectiveLensMode)
        {
            return GetMagnifications(objectiveLensMode);
        }

        public IReadOnlyDictionary<uint, IMagnification> GetTemMagnificationsFull(ObjectiveLensMode objectiveLensMode)
        {
            return GetFullMagnifications(objectiveLensMode);
        }

        internal static List<MagnificationData> AllMagnifications { get; }
        /// <summary>
        /// In STEM imaging the Mh entries are dropped. They sit at the end of the list, so the
        /// remaining entries keep the same 1-based indices as in the full list.
        /// </summary>
        private List<MagnificationData> FilteredMagnifications
        {
            get
            {
                if (_instrument.Mode == InstrumentMode.Stem && Mode == ProjectionMode.ImagingMode)
                {
                    return AllMagnifications.Where(m => m.OpticalSubMode != OpticalSubMode.Mh).ToList();
                }
                return AllMagnifications;
            }
        }

        /// <summary>
        /// Applies the same change to Defocus and Focus, so the difference between them stays the
        /// same.
        /// </summary>
        public void ChangeStemFocus(double defocusChange)
        {
            Defocus += defocusChange;
            Focus += defocusChange;
        }

        public double Defocus { get; set; }
        public double Focus { get; set; }
        public SizeF DiffractionStigmator { get; set; }
        public SizeF ImageBeamShift { get; set; }
        public SizeF ImageShift { get; set; }

        /// <summary>
        /// Has no range or equality check, so every set raises MagnificationChanged, even one that
        /// keeps the current value.
        /// </summary>
        public uint MagnificationIndex
        {
            get => _magnificationIndex;
            set
            {
                _magnificationIndex = value;
                OnMagnificationChanged();
            }
        }

        public Column Column { get; set; }

        /// <summary>
        /// An equal value is ignored. A new value calls Column.FireColumnModeChanged, so Column
        /// must be set first.
        /// </summary>
        public MagnificationSeries MagnificationSeries
        {
            get => _magnificationSeries;
            set
            {
                if (value == MagnificationSeries)
                    return;
                _magnificationSeries = value;
                Column.FireColumnModeChanged();
            }
        }

        /// <summary>
        /// Follows the same equal-value skip and Column notification as MagnificationSeries.
        /// </summary>
        public bool XLModeOn
        {
            get => _xlModeOn;
            set
            {
                if (value == _xlModeOn)
                    return;
                _xlModeOn = value;
                Column.FireColumnModeChanged();
            }
        }

        /// <summary>
        /// Controls the camera-length filter, and together with STEM instrument mode it also
        /// controls the magnification filter.
        /// </summary>
        public ProjectionMode Mode { get; set; }
        public double ObjectiveExcitation => throw new NotImplementedException();
        public SizeF ObjectiveStigmator { get; set; }
        public SizeF XStigmator { get; set; }
        /// <summary>
        /// Starts in the mode that the initial magnification belongs to: the low magnifications
        /// come first in the index order.
        /// </summary>
        public OpticalMode OpticalMode { get; set; } =
            OfflineConfiguration.InitialMagnificationIndex <= _nominalLmMagnifications.Length ? OpticalMode.Lowmag : OpticalMode.Mag;
        public OpticalSubMode OpticalSubMode { get; set; }
        public double StemFocus { get; set; }
        public SizeF DiffractionShift { get; set; }
        public bool IsObjectiveFocusAvailable => true;
        public double ObjectiveFocus { get; set; }
        public bool IsObjectiveDefocusAvailable => true;
        public double ObjectiveDefocus { get; set; }
        public void ResetObjectiveDefocus()
        {
            ObjectiveDefocus = 0;
        }

        public double TemFocus { get; set; }
        
        public double TemDefocus { get; set; }

        public void ResetTemDefocus()
        {
            TemDefocus = 0;
        }
        #endregion
    }



    /// <summary>
    /// Immutable table entry that pairs a nominal magnification with the sub mode and objective
    /// lens mode it was registered under.
    /// </summary>
    internal class MagnificationData
    {
        public MagnificationData(double value, OpticalSubMode opticalSubMode, ObjectiveLensMode objectiveLensMode)
        {
            Value = value;
            OpticalSubMode = opticalSubMode;
            ObjectiveLensMode = objectiveLensMode;
        }

        public double Value { get; }
        public OpticalSubMode OpticalSubMode { get; }
        public ObjectiveLensMode ObjectiveLensMode { get; }
    }
}
