/*
 * Simulates the microscope column. The constructor builds the stage, source, beam stopper and five
 * aperture mechanisms from OfflineConfiguration, and leaves C2 enabled with its first aperture
 * inserted. Mode reads and writes go through OpticsRulesModel with the concrete Instrument,
 * Projection and Illumination types, and each write raises ColumnModeChanged. The scan field of
 * view is stored as a vector, and every change to it is reported to the projection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using ColumnMode = Rendario.Applications.Common.Omp.Interface.ColumnMode;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class Column : OmpBaseOffline, IColumn
    {
        private readonly FieldOfViewRange _fieldOfViewRange;

        private Vector _fullScanFieldOfViewAsVector;

        private IInstrument Instrument { get; }

        private readonly Vector _defaultScanFov = new Vector(1.0E-06, 0.000001);
        private readonly Vector _defaultMinScanFov = new Vector(1.0E-09, 0.000000001);
        private readonly Vector _defaultMaxScanFov = new Vector(0.0001, 0.0001);

        public event EventHandler<EventArgs<IColumnMode>> ColumnModeChanged = delegate { };

        internal Column(IInstrument instrument, IOptics optics)
        {
            Instrument = instrument;
            Optics = optics;
            // The stage type is read from the instrument configuration, so instrument must not be
            // null here.
            Stage = new Stage(instrument.Configuration.StageType);
            Source = new Source();
            BeamStopper = new BeamStopper();

            // Scan field of view (FOV).
            _fullScanFieldOfViewAsVector = _defaultScanFov;
            ScanRotation = 0.0;
            // The same range object is returned for any mode or optics setting, because both range
            // getters ignore their context.
            _fieldOfViewRange = new FieldOfViewRange(_defaultMinScanFov, _defaultMaxScanFov, false);

            // C3 is a fixed mechanism with no apertures; the others are motorized and filled from
            // the matching OfflineConfiguration diameter lists.
            ApertureMechanisms = new List<IApertureMechanism>
            {
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.C1,
                    ApertureFactory.CreateApertures(OfflineConfiguration.C1Apertures),
                    ApertureMechanismType.Motorized),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.C2,
                    ApertureFactory.CreateApertures(OfflineConfiguration.C2Apertures),
                    ApertureMechanismType.Motorized),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.C3,
                    new List<IAperture>(),
                    ApertureMechanismType.Fixed),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.Obj,
                    ApertureFactory.CreateApertures(OfflineConfiguration.ObjApertures),
                    ApertureMechanismType.Motorized),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.Sa,
                    ApertureFactory.CreateApertures(OfflineConfiguration.SaApertures),
                    ApertureMechanismType.Motorized)
            };

            var c2 = ApertureMechanisms.Single(x => x.Id == ApertureMechanismId.C2);
            // C2 is enabled and inserted so the column starts with C2's first aperture selected
            // and its state Inserted. This needs at least one C2 aperture, otherwise First throws.
            c2.Enable();
            c2.Insert();

            // When phase plates are available, one PhasePlate aperture per objective diameter is
            // appended to the Obj mechanism after its classic apertures. For example, diameters 40
            // and 70 give four apertures in total. Apertures is a List there, so Add works.
            if (Instrument?.Configuration.PhasePlateAvailable ?? false)
            {
                var obj = ApertureMechanisms.Single(x => x.Id == ApertureMechanismId.Obj);
                var phasePlates = ApertureFactory.CreateApertures(
                    OfflineConfiguration.ObjApertures,
                    ApertureType.PhasePlate);
                foreach (var phasePlate in phasePlates)
                    obj.Apertures.Add(phasePlate);
            }
        }

        public IList<IApertureMechanism> ApertureMechanisms { get; }

        private void OnColumnModeChanged()
        {
            // The event is initialized with an empty delegate, so it can be raised without
            // subscribers. It passes null as event args, so handlers must not rely on them.
            ColumnModeChanged(this, null);
        }

        internal void FireColumnModeChanged()
        {
            // Lets other internal classes raise ColumnModeChanged without changing the mode
            // through this class.
            OnColumnModeChanged();
        }

        #region IColumn

        #region Public Properties

        /// <summary>
        /// Internal variable to store the current scale in (as the Y Value is adapted for equal sizes) 
        /// </summary>
        public Vector FullScanFieldOfViewAsVector
        {
            get { return _fullScanFieldOfViewAsVector; }
            set
            {
                // The concrete Projection is notified after the value is stored, so it reads the
                // updated field of view. Optics.Projection must be a Projection, or the cast
                // throws.
                _fullScanFieldOfViewAsVector = value;
                ((Projection)Optics.Projection).OnFullScanFieldOfViewChanged();
            }
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary> 
        public SizeF FullScanFieldOfView
        {
            get { return new SizeF((float)_fullScanFieldOfViewAsVector.X, (float)_fullScanFieldOfViewAsVector.Y); }
            // Both axes take value.Height, so a size of 2 by 1 is stored as 1 by 1.
            set { FullScanFieldOfViewAsVector = new Vector(value.Height, value.Height); }
        }

        public FieldOfViewRange GetFullScanFieldOfViewRangeForCurrentMode()
        {
            return _fieldOfViewRange;
        }

        public FieldOfViewRange GetFullScanFieldOfViewRange(SharedObjects.Optics opticsSettings)
        {
            return _fieldOfViewRange;
        }

        public IOptics Optics { get; }

        /// <summary>
        /// Scan rotation in degree.
        /// </summary>
        public double ScanRotation { get; set; }

        #region Mode Methods

        public void SetMode(SharedObjects.Optics optics)
        {
            // The mode is changed before the event is raised, so handlers reading Mode see the new
            // value.
            OpticsRulesModel.SetMode(optics, (Instrument)Instrument, (Projection)Optics.Projection, (Illumination)Optics.Illumination);
            OnColumnModeChanged();
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public ColumnMode Mode
        {
            // Computed on each read from the instrument, projection and illumination state rather
            // than cached, so it reflects changes made there too.
            get { return OpticsRulesModel.GetMode((Instrument)Instrument, (Projection)Optics.Projection, (Illumination)Optics.Illumination); }
            set
            {
                OpticsRulesModel.SetMode(value, (Instrument)Instrument, (Projection)Optics.Projection, (Illumination)Optics.Illumination);
                OnColumnModeChanged();
            }
        }

        public bool ShutterOverrideOn { get; set; } = false;

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public bool IsMicroProbeAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public bool IsFringeFreeIlluminationModeAvailable
        {
            get { return OfflineConfiguration.IsFringeFreeIlluminationModeAvailable; }
        }

        /// <summary>
        /// Method documentation in interface class.
        /// </summary>
        public bool IsXLModeAvailable
        {
            get { return OfflineConfiguration.IsXLModeAvailable; }
        }

        #endregion

        public ISource Source { get; }

        public IStage Stage { get; }

        public IBeamStopper BeamStopper { get; }
        #endregion

        #endregion
    }
}
