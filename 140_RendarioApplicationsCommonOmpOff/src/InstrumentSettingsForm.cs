/*
 * Presents a settings window for one IInstrument, filling its controls from the instrument in the
 * constructor and turning user edits into instrument writes. Writes and most reads run off the UI
 * thread through QueueUserWorkItem, and results come back to the controls through Send on the
 * synchronization context captured at construction. While the window is shown, a two-second timer
 * calls RefreshUI, whose refreshers detach change handlers or raise ignore flags so that polled
 * values are not written back. The form starts hidden: SetVisibleCore blocks showing until
 * MakeVisibleInstrumentUI sets _allowVisible, and OnFormClosing only hides the window unless an
 * exit path has set _allowClose. A tray icon menu opens the window or exits, and the exit paths
 * set the static DoNotOpenSettingsForm.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Types;
using Rendario.Types;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Rendario.SharedObjects;
using SourceType = Rendario.Applications.Common.Omp.Interface.SourceType;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Holds a single instrument for its whole lifetime; _selectedApertureMechanism and
    /// _selectedStemDetector name the mechanism and detector that the polled refreshes read.
    /// </summary>
    public class InstrumentSettingsForm : Form
    {

        /// <summary>
        /// Static, so it is shared by every instance; the tray Exit item and
        /// Application_ApplicationExit set it to true, and nothing in this class sets it back to
        /// false.
        /// </summary>
        public static bool DoNotOpenSettingsForm
        {
            get;
            set;
        } = false;

        /// <summary>
        /// Send runs every control update through this context synchronously, so the form must be
        /// constructed on the thread that owns its controls.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext;
        /// <summary>
        /// Set once in the constructor; every handler reaches the instrument through this
        /// reference, on whichever thread that handler runs.
        /// </summary>
        private readonly IInstrument _instrument;
        /// <summary>
        /// Two seconds, converted to 2000 milliseconds for the timer below, so RefreshUI runs about
        /// every 2000 ms while the window is visible.
        /// </summary>
        private readonly TimeSpan _timerPollInterval = new TimeSpan(0, 0, 2);
        /// <summary>
        /// Created but not started in the constructor; MakeVisibleInstrumentUI starts it, and
        /// OnFormClosing and Application_ApplicationExit stop it. No SynchronizingObject is set, so
        /// Elapsed is raised on a thread-pool thread.
        /// </summary>
        private readonly System.Timers.Timer _timer;
        /// <summary>
        /// True only while OnColumnValvesStateChanged sets the radio buttons, so
        /// OnRadioButtonCheckedChanged does not open or close the valves in answer to the
        /// instrument's own state.
        /// </summary>
        private bool _ignoreRadioButtonCheckedChanged = false;
        /// <summary>
        /// True only while RefreshDeflectors writes the eight deflector boxes;
        /// OnDeflectorTextChanged returns at once while it is set.
        /// </summary>
        private bool _ignoreDeflectorTextChanged = false;
        private bool _allowVisible;    // Whether the UI is allowed to become visible
        private bool _allowClose;    // whether the UI will allow itself to be closed
        private NotifyIcon _notifyIcon;
        private ContextMenuStrip _contextMenu;
        /// <summary>
        /// The mechanism the aperture tab shows; set by AddApertureMechanismSettings and
        /// SelectApertureMechanism, and read on worker threads by RefreshApertureUI and
        /// ApertureComboBoxChanged.
        /// </summary>
        private IApertureMechanism _selectedApertureMechanism;
        /// <summary>
        /// The detector whose contrast, brightness and insertion state the timer refreshes read; it
        /// starts as the first STEM detector and then follows the combo through SelectStemDetector.
        /// </summary>
        private IStemDetector _selectedStemDetector;

        /// <summary>
        /// Constructor for the InstrumentSettingsForm class. 
        /// </summary>
        /// <param name="instrument"> The instrument COM object exposed by the instrument API.</param>
        public InstrumentSettingsForm(IInstrument instrument)
        {
            // Controls must exist before any step below fills a combo, sets text or reads
            // SelectedValue.
            InitializeComponent();
            // Read after InitializeComponent, because creating the first control installs the
            // WinForms synchronization context on this thread.
            _synchronizationContext = SynchronizationContext.Current;
            _instrument = instrument;

            // Start the UI as a maximized window
            WindowState = FormWindowState.Maximized;


            // InitializeComponent does not create the container, so it is made here, before
            // CreateNotificationIconMenuStructure hands it to the NotifyIcon and before Dispose
            // disposes it.
            components = new Container();

            // Create the context menu for the notification icon
            _contextMenu = new ContextMenuStrip();
            // Builds the tray icon whose Open item calls MakeVisibleInstrumentUI and whose Exit
            // item allows a real close; _contextMenu must already exist.
            CreateNotificationIconMenuStructure();

            AddAvailableCamerasToCameraComboBox();
            AddAvailableInstrumentModesToComboBox();
            AddMagnificationValueItemsToCombo();
            AddMagnificationSeriesValuesToCombo();
            AddSpotSizeIndicesToCombo();
            InitializeCondenserModesComboBox();
            InitializeCheckBoxIsRecoveringFromFlashover();
            // Order matters: the mechanism combo must be bound before AddApertureMechanismSettings
            // looks up its initial mechanism among the items, and the detector combo must be bound
            // before AddStemDetectorSettings reads its SelectedValue.
            AddAvailableApertureMechanismsToComboBox();
            AddApertureMechanismSettings();
            // Runs after AddApertureMechanismSettings and overrides the Enabled states that
            // SelectApertureMechanism set: the enabled box is left usable and the insertion box
            // starts disabled.
            InitializeApertureMechanismCheckboxes();
            AddAvailableStemDetectorsToStemDetectorComboBox();
            AddStemDetectorSettings();
            // Setting Checked here raises CheckedChanged with the handler attached, so a true
            // value queues a write of the same StemAvailable value back to the configuration.
            SetIsStemModeAvailableCheckbox();

            // Start a timer to poll the instrument for various values while the window is visible.
            _timer = new System.Timers.Timer(_timerPollInterval.TotalMilliseconds);
            // The timer is not started here; the window begins hidden, and polling starts only in
            // MakeVisibleInstrumentUI.
            _timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);

            // Subscribe to changed events coming from the instrument API
            instrument.Column.Optics.Projection.MagnificationChanged += OmpProjection_MagnificationChanged;
            // These instrument events may arrive on any thread; their handlers go through
            // QueueUserWorkItem or Send rather than touching controls directly.
            instrument.Column.Optics.Projection.FullScanFieldOfViewChanged += OmpProjection_FullScanFieldOfViewChanged;
            instrument.Column.Stage.PositionChanged += Stage_PositionChanged;

            // The handler is then called once directly, so the radio buttons show the current
            // valve state before any change event arrives.
            instrument.Vacuum.ValveStateChanged += OnColumnValvesStateChanged;
            // Initialize column valves UI state
            OnColumnValvesStateChanged(instrument.Vacuum.ColumnValvesState);

            // This is a static application event; when it fires, the form stops polling and closes
            // for real instead of hiding.
            System.Windows.Forms.Application.ApplicationExit += Application_ApplicationExit;
        }


        /// <summary>
        /// Called from the external class instance, which handles the logic of exiting the app
        /// </summary>
        public void CallExitFromExternal()
        {
            // Marshals onto the UI thread and blocks the caller until the close has run;
            // _allowClose must be set first, or OnFormClosing would cancel the close and only hide
            // the window.
            Send(() =>
            {
                _allowClose = true;
                Close();
            });
        }

        #region Interface Event Handlers

        private void OmpProjection_MagnificationChanged(object sender, EventArgs e)
        {
            RefreshCurrentMagnificationUI();
        }

        private void OmpProjection_FullScanFieldOfViewChanged(object sender, EventArgs e)
        {
            RefreshCurrentFieldOfViewUI();
        }

        /// <summary>
        /// The event already carries the new position, so it is shown without reading the stage
        /// again; SetStagePositionValuesInControl marshals to the UI thread.
        /// </summary>
        private void Stage_PositionChanged(object sender, EventArgs<SharedObjects.StagePosition> e)
        {
            SetStagePositionValuesInControl(e.Data);
        }

        /// <summary>
        /// Tray Exit item. Unlike hideWindowBtn_Click, it sets _allowClose so that OnFormClosing
        /// lets the close through, and it flags the static property before closing.
        /// </summary>
        void menuItemExit_Click(object sender, EventArgs e)
        {
            _allowClose = true;

            // Set the value on the static property to tell the main loop to exit
            InstrumentSettingsForm.DoNotOpenSettingsForm = true;
            Close();
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            MakeVisibleInstrumentUI();
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Polling stops first so that no further tick queues instrument reads while the form
            // closes; OnFormClosing stops the timer again, which has no further effect.
            _timer.Stop();
            _allowClose = true;

            // Set the value on the static property to tell the main loop to exit
            InstrumentSettingsForm.DoNotOpenSettingsForm = true;
            Close();
        }

        /// <summary>
        /// Runs on a thread-pool thread. Most refreshers queue their instrument read and marshal
        /// the control update, but RefreshCameraComboBox and RefreshDeflectors read the instrument
        /// on this thread, and RefreshBeamStopperStatus reads it on the UI thread.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RefreshUI();
        }

        /// <summary>
        /// MakeVisibleInstrumentUI also calls this on the UI thread. Refreshers that queue work
        /// items finish in no fixed order relative to one another.
        /// </summary>
        private void RefreshUI()
        {
            RefreshCameraComboBox();
            RefreshCurrentSpotSizeUI();
            RefreshCurrentIlluminatedAreaAndCurrentIntensityUI();
            RefreshStemDetectorContrastUI();
            RefreshStemDetectorBrightnessUI();
            RefreshStemDetectorInsertionStateUI();
            RefreshInstrumentModeUI();
            RefreshMagnificationSeriesUI();
            RefreshCurrentScanRotationUI();
            RefreshFocusUI();
            RefreshCurrentMagnificationUI();
            FillStagePositionUI();
            RefreshCurrentFieldOfViewUI();
            RefreshApertureUI();
            RefreshDeflectors();
            RefreshBeamStopperStatus();
        }

        /// <summary>
        /// A plain Close: with _allowClose false, OnFormClosing cancels it and hides the window,
        /// leaving the instrument subscriptions and the tray icon in place.
        /// </summary>
        private void hideWindowBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
        #region Event Handlers
        /// <summary>
        /// The combo shows and matches the detectors by Name, which InitializeComponent sets as
        /// both DisplayMember and ValueMember; RefreshCameraComboBox and SelectCamera both rely on
        /// Name being the value.
        /// </summary>
        private void AddAvailableCamerasToCameraComboBox()
        {
            var cameras = _instrument.Acquisition.AvailableCameras.Cast<IDetector>().ToArray();
            cameraComboBox.DataSource = cameras;
        }

        private void AddAvailableInstrumentModesToComboBox()
        {
            // Only TEM and STEM are offered; RefreshInstrumentModeUI finds the current mode in
            // this array by IndexOf, which gives -1 (no selection) for any other mode.
            var instrumentModes = new[] { InstrumentMode.Tem, InstrumentMode.Stem };
            instrumentModeCombo.DataSource = instrumentModes;
        }

        /// <summary>
        /// Reads the current camera on the calling thread, then marshals only the selection change.
        /// </summary>
        private void RefreshCameraComboBox()
        {
            var camera = _instrument.Acquisition.CurrentCamera;
            Send(() =>
            {
                // Skipped while the list is open, so a poll does not overwrite the choice the user
                // is making. Setting SelectedValue does not raise SelectionChangeCommitted, so
                // this never calls SelectCamera.
                if (!cameraComboBox.DroppedDown)
                    cameraComboBox.SelectedValue = camera.Name;
            });
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, which fires only for user selections; the name is
        /// read on the UI thread and the camera is looked up by that name on the worker.
        /// </summary>
        private void SelectCamera(object sender, EventArgs e)
        {
            var cameraName = (string)cameraComboBox.SelectedValue;
            QueueUserWorkItem(() =>
            {
                // Single throws if no camera, or more than one camera, has that name; the
                // exception is reported through QueueUserWorkItemCallback.
                _instrument.Acquisition.CurrentCamera = _instrument.Acquisition.AvailableCameras.Single(c => c.Name == cameraName);
            });
        }


        private void SelectMagnification(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then no write is queued.
            if (magnificationSelectorCombo.SelectedIndex != -1)
            {
                var item = (ComboMagnificationItem)magnificationSelectorCombo.SelectedItem;
                var newMagnificationValue = item.ItemValue;
                // Sends ItemValue, the full magnification, not the whole-number text the combo
                // shows.
                QueueUserWorkItem(() => { _instrument.Column.Optics.Projection.Magnification = newMagnificationValue; });
            }
        }

        private void SelectMagnificationSeries(object sender, EventArgs e)
        {
            if (magnificationSeriesComboBox.SelectedIndex == -1)
            {
                return;
            }
            // Cast from the bound MagnificationSeries array and captured on the UI thread for the
            // worker.
            var selectedMagnificationSeries = (MagnificationSeries)magnificationSeriesComboBox.SelectedItem;
            QueueUserWorkItem(() => _instrument.Column.Optics.Projection.MagnificationSeries = selectedMagnificationSeries);
        }

        private void FullScanFieldOfViewTextBox_TextChanged(object sender, EventArgs ea)
        {
            float fullScanFieldOfViewValue_um;
            // Parsed in the current culture; text that does not parse, such as an empty box or a
            // lone '-', sends nothing.
            if (float.TryParse(fullScanFieldOfViewTextBox.Text, out fullScanFieldOfViewValue_um))
            {
                QueueUserWorkItem(() =>
                {
                    // The box is in micrometres and the instrument takes metres for a square
                    // field: typing 50 gives 5e-5 for both width and height.
                    var newFullScanFieldOfView = new SizeF(
                        fullScanFieldOfViewValue_um / 1e6f,
                        fullScanFieldOfViewValue_um / 1e6f);
                    _instrument.Column.FullScanFieldOfView = newFullScanFieldOfView;
                });
            }
        }

        private void SelectSpotSize(object sender, EventArgs e)
        {
            if (spotSizeSelectorCombo.SelectedIndex != -1)
            {
                // The items are boxed ints, so each one is unboxed as int before it is converted
                // to the uint that SpotSizeIndex takes.
                var newSpotSizeValue = (uint)((int)spotSizeSelectorCombo.SelectedItem);
                QueueUserWorkItem(() => { _instrument.Column.Optics.Illumination.SpotSizeIndex = newSpotSizeValue; });
            }
        }

        private void SelectInstrumentMode(object sender, EventArgs e)
        {
            var newInstrumentMode = (InstrumentMode)instrumentModeCombo.SelectedValue;
            QueueUserWorkItem(() => { _instrument.Mode = newInstrumentMode; });
        }

        private void illuminatedAreaTextBox_TextChanged(object sender, EventArgs e)
        {
            double areaInMicrons;
            if (double.TryParse(illuminatedAreaTextBox.Text, out areaInMicrons))
            {
                // Micrometres to metres: 2.5 in the box becomes 2.5e-6.
                var newValueInMetres = areaInMicrons / 1e6;

                QueueUserWorkItem(() => { _instrument.Column.Optics.Illumination.IlluminatedAreaDiameter = newValueInMetres; });
            }
        }

        /// <summary>
        /// Intensity is sent as typed, with no unit conversion.
        /// </summary>
        private void tbIntensity_TextChanged(object sender, EventArgs e)
        {
            double intensity;
            if (double.TryParse(tbIntensity.Text, out intensity))
                QueueUserWorkItem(() => { _instrument.Column.Optics.Illumination.Intensity = intensity; });
        }

        private void SetStagePosBtn_Click(object sender, EventArgs e)
        {
            // A box that does not parse leaves its coordinate at 0, because TryParse sets the out
            // value to zero on failure.
            double.TryParse(stagePosXTextBox.Text, out var xPos);
            // Micrometres to metres: 12.5 becomes 1.25e-5.
            xPos /= 1e6;

            double.TryParse(stagePosYTextBox.Text, out var yPos);
            yPos /= 1e6;

            double.TryParse(stagePosZTextBox.Text, out var zPos);
            zPos /= 1e6;

            // Read on the UI thread, so the worker uses the box state at the moment of the click.
            var isRelative = StagePosRelativeCheckBox.Checked;

            QueueUserWorkItem(() =>
            {
                var targetPosition = new SharedObjects.StagePosition(xPos, yPos, zPos);
                // All three axes are moved together; isRelative is passed straight from the
                // Relative Position box.
                _instrument.Column.Stage.Move(targetPosition, isRelative, StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z);
            });
        }
        #endregion

        #region Aperture Methods

        /// <summary>
        /// Bound directly to the instrument's collection; AddApertureMechanismSettings then finds
        /// its initial mechanism among these items.
        /// </summary>
        private void AddAvailableApertureMechanismsToComboBox()
        {
            apertureMechanismsComboBox.DataSource = _instrument.Column.ApertureMechanisms;
        }

        /// <summary>
        /// Bound as IDetector, but the STEM handlers cast SelectedValue back to IStemDetector, so
        /// every item must implement that interface.
        /// </summary>
        private void AddAvailableStemDetectorsToStemDetectorComboBox()
        {
            var stemDetectors = _instrument.Detectors.StemDetectors.Cast<IDetector>().ToArray();
            stemDetectorComboBox.DataSource = stemDetectors;
        }

        /// <summary>
        /// Called from SelectionChangeCommitted and once from AddApertureMechanismSettings; it
        /// takes the mechanism from the combo, not from the field, and then stores it in the field.
        /// </summary>
        private void SelectApertureMechanism(object sender, EventArgs e)
        {
            var apertureMechanism = (IApertureMechanism)apertureMechanismsComboBox.SelectedValue;
            _selectedApertureMechanism = apertureMechanism;
            groupBoxApertureMechanismSettings.Text = apertureMechanism.Id.ToString();
            apertureMechanismTypeValueLabel.Text = apertureMechanism.Type.ToString();

            // A mechanism counts as enabled when it is Retracted or Inserted; any other state
            // disables the insertion box and the aperture list.
            var isEnabled = apertureMechanism.State == ApertureMechanismState.Retracted
                || apertureMechanism.State == ApertureMechanismState.Inserted;
            // CheckStateChanged also fires on changes made in code, so each handler is removed
            // around its Checked assignment; otherwise showing the state would queue enable,
            // disable, insert or retract requests.
            apertureMechanismEnabledStateCheckBox.CheckStateChanged -= ApertureMechanismEnabledStateCheckboxChanged;
            apertureMechanismEnabledStateCheckBox.Checked = isEnabled;
            apertureMechanismEnabledStateCheckBox.CheckStateChanged += ApertureMechanismEnabledStateCheckboxChanged;
            apertureMechanismInsertionStateCheckBox.Enabled = isEnabled;
            aperturesComboBox.Enabled = isEnabled;
            selectedApertureLabel.Enabled = isEnabled;

            var isInserted = apertureMechanism.State == ApertureMechanismState.Inserted;
            apertureMechanismInsertionStateCheckBox.CheckStateChanged -= ApertureMechanismInsertionStateCheckboxChanged;
            apertureMechanismInsertionStateCheckBox.Checked = isInserted;
            apertureMechanismInsertionStateCheckBox.CheckStateChanged += ApertureMechanismInsertionStateCheckboxChanged;

            // ToArray binds the combo to a fixed array of the apertures as they are at this
            // moment.
            var availableApertures = _selectedApertureMechanism.Apertures.ToArray();

            aperturesComboBox.DataSource = availableApertures;
            aperturesComboBox.Enabled = isEnabled;
            selectedApertureLabel.Enabled = isEnabled;
            // The current aperture is selected only for an enabled mechanism; a null
            // SelectedAperture clears the selection.
            if (isEnabled)
            {
                if (_selectedApertureMechanism.SelectedAperture == null)
                {
                    aperturesComboBox.SelectedIndex = -1;
                }
                else
                {
                    // IndexOf gives -1, and so no selection, when the mechanism's aperture is not
                    // among the bound items.
                    var selectedApertureIndex = aperturesComboBox.Items.IndexOf(_selectedApertureMechanism.SelectedAperture);
                    aperturesComboBox.SelectedIndex = selectedApertureIndex;
                }
            }
        }

        /// <summary>
        /// The mechanism and the requested state are captured on the UI thread.
        /// </summary>
        private void ApertureMechanismInsertionStateCheckboxChanged(object sender, EventArgs e)
        {
            var apertureMechanism = (IApertureMechanism)apertureMechanismsComboBox.SelectedValue;
            var insert = apertureMechanismInsertionStateCheckBox.Checked;
            QueueUserWorkItem(() => UpdateApertureMechanismInsertionState(insert, apertureMechanism));
            // The aperture list is enabled straight from the box, before the instrument has acted
            // on the request.
            aperturesComboBox.Enabled = insert;
            selectedApertureLabel.Enabled = insert;
        }

        /// <summary>
        /// Runs on a worker thread.
        /// </summary>
        private void UpdateApertureMechanismInsertionState(bool insert, IApertureMechanism apertureMechanism)
        {
            if (insert)
            {
                // Insert is called only for Pla mechanisms; for any other type, checking the box
                // sends nothing.
                if (apertureMechanism.Type == ApertureMechanismType.Pla)
                    apertureMechanism.Insert();
            }
            else
            {
                // A mechanism that cannot be retracted has its box set back to checked on the UI
                // thread, which raises ApertureMechanismInsertionStateCheckboxChanged again with
                // insert true.
                if (apertureMechanism.IsRetractable)
                    apertureMechanism.Retract();
                else
                    Send(() => apertureMechanismInsertionStateCheckBox.Checked = true);
            }
        }

        /// <summary>
        /// Like the insertion handler, it updates the dependent controls at once and leaves the
        /// Enable or Disable call to a worker.
        /// </summary>
        private void ApertureMechanismEnabledStateCheckboxChanged(object sender, EventArgs e)
        {
            var apertureMechanism = (IApertureMechanism)apertureMechanismsComboBox.SelectedValue;
            var enabled = apertureMechanismEnabledStateCheckBox.Checked;
            QueueUserWorkItem(() => UpdateApertureMechanismEnabledState(enabled, apertureMechanism));
            apertureMechanismInsertionStateCheckBox.Enabled = enabled;
            aperturesComboBox.Enabled = enabled;
            selectedApertureLabel.Enabled = enabled;
        }

        /// <summary>
        /// Runs on a worker thread; true calls Enable and false calls Disable, with no check of the
        /// current state.
        /// </summary>
        private static void UpdateApertureMechanismEnabledState(bool enable, IApertureMechanism apertureMechanism)
        {
            if (enable)
                apertureMechanism.Enable();
            else
                apertureMechanism.Disable();
        }

        /// <summary>
        /// Fires only on user selection. The aperture is read from the combo on the UI thread, but
        /// the mechanism is whatever _selectedApertureMechanism holds when the worker runs.
        /// </summary>
        private void ApertureComboBoxChanged(object sender, EventArgs e)
        {
            var selectedAperture = (IAperture)aperturesComboBox.SelectedValue;
            QueueUserWorkItem(() =>
            {
                _selectedApertureMechanism.SelectAperture(selectedAperture);
                // The checkbox is updated on the UI thread. Selecting an aperture marks the
                // mechanism as inserted in the UI without sending another Insert.
                Send(() =>
                {
                    apertureMechanismInsertionStateCheckBox.CheckStateChanged -= ApertureMechanismInsertionStateCheckboxChanged;
                    apertureMechanismInsertionStateCheckBox.Checked = true;
                    apertureMechanismInsertionStateCheckBox.CheckStateChanged += ApertureMechanismInsertionStateCheckboxChanged;
                });
            });
        }

        private void AddApertureMechanismSettings()
        {
            // The initial mechanism is the second one (index 1); ElementAt throws if the
            // collection has fewer than two.
            _selectedApertureMechanism = _instrument.Column.ApertureMechanisms.ElementAt(1);
            if (_selectedApertureMechanism == null)
            {
                apertureMechanismsComboBox.SelectedIndex = -1;
            }
            else
            {
                // Its position among the bound items becomes the combo selection, which
                // SelectApertureMechanism below then reads.
                var selectedApertureMechanismIndex = apertureMechanismsComboBox.Items.IndexOf(_selectedApertureMechanism);
                apertureMechanismsComboBox.SelectedIndex = selectedApertureMechanismIndex;
            }

            // Called directly, because setting SelectedIndex does not raise
            // SelectionChangeCommitted.
            SelectApertureMechanism(this, EventArgs.Empty);
        }

        private void InitializeApertureMechanismCheckboxes()
        {
            apertureMechanismEnabledStateCheckBox.Enabled = true;
            apertureMechanismInsertionStateCheckBox.Enabled = false;
        }

        #endregion



        #region Stem Detector

        /// <summary>
        /// Fills the STEM tab from the detector the combo selected when it was bound, then stores
        /// the first STEM detector as the one the refreshes poll.
        /// </summary>
        private void AddStemDetectorSettings()
        {
            var selectedStemDetector = (IStemDetector)stemDetectorComboBox.SelectedValue;

            // The Conversions value is scaled by 100 for the percent box; the text is written with
            // its handler attached, so ContrastTextBoxTextChanged queues the same value back to
            // the detector.
            var contrastValue = 100 * Conversions.ToContrast(selectedStemDetector);
            contrastTextBox.Text = contrastValue.ToString(CultureInfo.InvariantCulture);

            var brightnessValue = 100 * Conversions.ToBrightness(selectedStemDetector);
            brightnessTextBox.Text = brightnessValue.ToString(CultureInfo.InvariantCulture);

            // The box is set only for an inserted detector and otherwise keeps its initial
            // unchecked state; checking it raises InsertionStateCheckboxChanged, which queues an
            // Insert.
            if (selectedStemDetector.InsertionState == DetectorInsertionState.Inserted)
            {
                insertionStateCheckBox.Checked = true;
            }

            _selectedStemDetector = _instrument.Detectors.StemDetectors.First();
        }

        private void SetIsStemModeAvailableCheckbox()
        {
            checkBoxStemModeAvailable.Checked = _instrument.Configuration.StemAvailable;
        }

        /// <summary>
        /// The field is updated first so that timer refreshes start polling the new detector. The
        /// text and checkbox assignments below raise their handlers, which queue writes of the
        /// shown values to the detector.
        /// </summary>
        private void SelectStemDetector(object sender, EventArgs e)
        {
            var selectedStemDetector = (IStemDetector)stemDetectorComboBox.SelectedValue;
            _selectedStemDetector = selectedStemDetector;

            groupBoxStemDetectorSettings.Text = selectedStemDetector.Name;

            var contrastValue = 100 * Conversions.ToContrast(selectedStemDetector);
            contrastTextBox.Text = contrastValue.ToString(CultureInfo.InvariantCulture);

            var brightnessValue = 100 * Conversions.ToBrightness(selectedStemDetector);
            brightnessTextBox.Text = brightnessValue.ToString(CultureInfo.InvariantCulture);

            var isInserted = selectedStemDetector.InsertionState == DetectorInsertionState.Inserted;
            insertionStateCheckBox.Checked = isInserted;
        }

        private void ContrastTextBoxTextChanged(object sender, EventArgs e)
        {
            var selectedStemDetector = (IStemDetector)stemDetectorComboBox.SelectedValue;
            // Parsed with the invariant culture, the same culture the refreshes use to format the
            // value, so '12.5' means 12.5 percent in any locale.
            if (double.TryParse(contrastTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var contrastPercentage))
            {
                QueueUserWorkItem(() => SetContrastToDetector(selectedStemDetector, contrastPercentage / 100));
            }
        }

        /// <summary>
        /// Maps a fraction from 0 to 1 linearly onto the detector's gain range and clamps the
        /// result. With a range of 0 to 10, 25% gives 0.25 * 10 + 0 = 2.5, and 150% gives 15,
        /// clamped to 10.
        /// </summary>
        private static void SetContrastToDetector(IStemDetector stemDetector, double contrast)
        {
            var availableGainRange = stemDetector.GetGainRange();
            var rangeDifference = availableGainRange.Maximum - availableGainRange.Minimum;

            var newGainValue = contrast * rangeDifference + availableGainRange.Minimum;
            // Together with the Min below, this keeps the result within Minimum..Maximum for
            // percentages below 0 or above 100.
            newGainValue = Math.Max(newGainValue, availableGainRange.Minimum);
            newGainValue = Math.Min(newGainValue, availableGainRange.Maximum);
            stemDetector.Gain = newGainValue;
        }

        private void BrightnessTextBoxTextChanged(object sender, EventArgs e)
        {
            var selectedStemDetector = (IStemDetector)stemDetectorComboBox.SelectedValue;
            if (double.TryParse(brightnessTextBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var brightness))
            {
                QueueUserWorkItem(() => SetBrightnessToDetector(selectedStemDetector, brightness / 100));
            }
        }

        /// <summary>
        /// The same mapping as SetContrastToDetector, applied to the offset range: with a range of
        /// -1 to 1, 75% gives 0.75 * 2 - 1 = 0.5.
        /// </summary>
        private static void SetBrightnessToDetector(IStemDetector stemDetector, double brightness)
        {
            var availableOffsetRange = stemDetector.GetOffsetRange();
            var rangeDifference = availableOffsetRange.Maximum - availableOffsetRange.Minimum;

            var newOffsetValue = brightness * rangeDifference + availableOffsetRange.Minimum;
            newOffsetValue = Math.Max(newOffsetValue, availableOffsetRange.Minimum);
            newOffsetValue = Math.Min(newOffsetValue, availableOffsetRange.Maximum);
            stemDetector.Offset = newOffsetValue;
        }

        /// <summary>
        /// Reads the detector from the combo at the moment of the change, not from
        /// _selectedStemDetector.
        /// </summary>
        private void InsertionStateCheckboxChanged(object sender, EventArgs e)
        {
            var stemDetector = (IStemDetector)stemDetectorComboBox.SelectedValue;
            var insert = insertionStateCheckBox.Checked;
            QueueUserWorkItem(() => UpdateStemDetectorInsertionState(insert, stemDetector));
        }

        /// <summary>
        /// Insert is called unconditionally; a detector that cannot be retracted has its box set
        /// back to checked on the UI thread, which raises InsertionStateCheckboxChanged again with
        /// insert true.
        /// </summary>
        private void UpdateStemDetectorInsertionState(bool insert, IStemDetector stemDetector)
        {
            if (insert)
                stemDetector.Insert();
            else
            {
                if (stemDetector.IsRetractable)
                    stemDetector.Retract();
                else
                    Send(() => insertionStateCheckBox.Checked = true);
            }
        }

        private void CheckBoxStemModeAvailableCheckedChanged(object sender, EventArgs e)
        {
            var isChecked = checkBoxStemModeAvailable.Checked;
            QueueUserWorkItem(() =>
            {
                _instrument.Configuration.StemAvailable = isChecked;
                // The configuration is written first; then, only if STEM has been turned off while
                // the instrument is in STEM mode, the mode moves to TEM.
                if (!isChecked && _instrument.Mode == InstrumentMode.Stem)
                {
                    _instrument.Mode = InstrumentMode.Tem;
                }
            });
        }

        #endregion

        #region UI Refreshes Handlers
        /// <summary>
        /// The read runs on a worker. Setting SelectedIndex does not raise
        /// SelectionChangeCommitted, so SelectMagnification is not called.
        /// </summary>
        private void RefreshCurrentMagnificationUI()
        {
            QueueUserWorkItem(() =>
            {
                var currentMagnification = _instrument.Column.Optics.Projection.Magnification;
                Send(() =>
                {
                    // Items are matched through ComboMagnificationItem.Equals against the raw
                    // double; a value that matches no item gives -1 and clears the selection.
                    magnificationSelectorCombo.SelectedIndex =
                        magnificationSelectorCombo.Items.IndexOf(currentMagnification);
                });
            });
        }

        private void RefreshCurrentFieldOfViewUI()
        {
            QueueUserWorkItem(() =>
            {
                var currentFullScanFieldOfView = _instrument.Column.FullScanFieldOfView;
                Send(() =>
                {
                    // Only the width is shown. It is converted to micrometres and formatted
                    // invariantly with three decimals, so 5e-5 m reads 50.000, and the handler is
                    // detached so this text is not sent back.
                    double fieldOfViewInMicrons = currentFullScanFieldOfView.Width * 1e6f;
                    fullScanFieldOfViewTextBox.TextChanged -= FullScanFieldOfViewTextBox_TextChanged;
                    fullScanFieldOfViewTextBox.Text = fieldOfViewInMicrons.ToString("F3", CultureInfo.InvariantCulture);
                    fullScanFieldOfViewTextBox.TextChanged += FullScanFieldOfViewTextBox_TextChanged;

                });

            });
        }

        private void RefreshCurrentSpotSizeUI()
        {
            QueueUserWorkItem(() =>
            {
                var currentSpotSizeValue = _instrument.Column.Optics.Illumination.SpotSizeIndex;
                Send(() =>
                {
                    // The index is cast to int because the combo holds boxed ints, and IndexOf
                    // would never match a boxed uint against a boxed int.
                    spotSizeSelectorCombo.SelectedIndex = spotSizeSelectorCombo.Items.IndexOf((int)currentSpotSizeValue);
                });
            });
        }

        private void RefreshCurrentIlluminatedAreaAndCurrentIntensityUI()
        {
            QueueUserWorkItem(() =>
            {
                // Metres to micrometres for display: 2.5e-6 shows as 2.50. Both boxes use F2 in
                // the current culture and have their handlers detached while they are written.
                var currentIlluminatedAreaValueInMicrons = _instrument.Column.Optics.Illumination.IlluminatedAreaDiameter * 1e6;
                var currentIntensity = _instrument.Column.Optics.Illumination.Intensity;
                Send(() =>
                {
                    illuminatedAreaTextBox.TextChanged -= illuminatedAreaTextBox_TextChanged;
                    illuminatedAreaTextBox.Text = currentIlluminatedAreaValueInMicrons.ToString("F2");
                    illuminatedAreaTextBox.TextChanged += illuminatedAreaTextBox_TextChanged;
                    tbIntensity.TextChanged -= tbIntensity_TextChanged;
                    tbIntensity.Text = currentIntensity.ToString("F2");
                    tbIntensity.TextChanged += tbIntensity_TextChanged;
                });
            });
        }

        private void RefreshStemDetectorContrastUI()
        {
            QueueUserWorkItem(() =>
            {
                // Reads _selectedStemDetector when the worker runs, so it follows the latest
                // selection.
                var currentContrastValue = 100 * Conversions.ToContrast(_selectedStemDetector);
                Send(() =>
                {
                    // The contrast and brightness handlers are detached while polled values are
                    // written, so a refresh does not re-send the current value.
                    contrastTextBox.TextChanged -= ContrastTextBoxTextChanged;
                    contrastTextBox.Text = currentContrastValue.ToString(CultureInfo.InvariantCulture);
                    contrastTextBox.TextChanged += ContrastTextBoxTextChanged;
                });
            });
        }

        private void RefreshStemDetectorBrightnessUI()
        {
            QueueUserWorkItem(() =>
            {
                var currentBrightnessValue = 100 * Conversions.ToBrightness(_selectedStemDetector);
                Send(() =>
                {
                    brightnessTextBox.TextChanged -= BrightnessTextBoxTextChanged;
                    brightnessTextBox.Text = currentBrightnessValue.ToString(CultureInfo.InvariantCulture);
                    brightnessTextBox.TextChanged += BrightnessTextBoxTextChanged;
                });
            });
        }

        private void RefreshStemDetectorInsertionStateUI()
        {
            QueueUserWorkItem(() =>
            {
                var isInsertedValue = _selectedStemDetector.InsertionState == DetectorInsertionState.Inserted;
                Send(() =>
                {
                    // Unlike the other refreshes, this Checked assignment keeps its handler
                    // attached: when the polled state differs from the box,
                    // InsertionStateCheckboxChanged runs and queues an Insert or Retract that
                    // matches the polled state.
                    insertionStateCheckBox.Checked = isInsertedValue;
                });
            });
        }

        private void RefreshInstrumentModeUI()
        {
            QueueUserWorkItem(() =>
            {
                var instrumentMode = _instrument.Mode;
                Send(() =>
                {
                    // IndexOf gives -1 for a mode outside the TEM/STEM array and clears the
                    // selection; this assignment does not raise SelectionChangeCommitted.
                    var modeIndex = instrumentModeCombo.Items.IndexOf(instrumentMode);
                    instrumentModeCombo.SelectedIndex = modeIndex;
                });
            });
        }

        /// <summary>
        /// Follows the same pattern as RefreshInstrumentModeUI for the Low/High series array.
        /// </summary>
        private void RefreshMagnificationSeriesUI()
        {
            QueueUserWorkItem(() =>
            {
                var magnificationSeries = _instrument.Column.Optics.Projection.MagnificationSeries;
                Send(() =>
                {
                    var magnificationSeriesIndex = magnificationSeriesComboBox.Items.IndexOf(magnificationSeries);
                    magnificationSeriesComboBox.SelectedIndex = magnificationSeriesIndex;
                });
            });
        }

        private void RefreshCurrentScanRotationUI()
        {
            QueueUserWorkItem(() =>
            {
                // The instrument gives scan rotation in radians; 0.5236 rad shows as 30.00 in the
                // box.
                var scanRotation = new Angle(_instrument.Column.ScanRotation, AngleUnit.Radians);
                Send(() =>
                {
                    // The handler is detached so the polled value written here is not sent
                    // back.
                    scanRotationTextBox.TextChanged -= ScanRotationTextBoxTextChanged;
                    // The text shows the Angle's RawValue converted to degrees, and
                    // ScanRotationTextBoxTextChanged reads the box as degrees. Both must use the
                    // same unit for an edit to round-trip.
                    scanRotationTextBox.Text = (scanRotation.RawValue / Math.PI * 180).ToString("F2");
                    scanRotationTextBox.TextChanged += ScanRotationTextBoxTextChanged;
                });
            });
        }

        private void RefreshFocusUI()
        {
            QueueUserWorkItem(() =>
            {
                var focus = _instrument.Column.Optics.Projection.Focus;
                // The defocus values are metres shown in micrometres, so -2.5e-6 becomes -2.5000;
                // the three focus values are shown unconverted. All six reads happen on the worker
                // before a single marshalled update.
                var defocus = _instrument.Column.Optics.Projection.Defocus * 1e6;
                var intensityFocus = _instrument.Column.Optics.Illumination.IntensityFocus;
                var intensityDefocus = _instrument.Column.Optics.Illumination.IntensityDefocus * 1e6;
                var objectiveFocus = _instrument.Column.Optics.Projection.ObjectiveFocus;
                var objectiveDefocus = _instrument.Column.Optics.Projection.ObjectiveDefocus * 1e6;
                Send(() =>
                {
                    focusTextBox.TextChanged -= FocusTextBoxTextChanged;
                    focusTextBox.Text = focus.ToString("F4");
                    focusTextBox.TextChanged += FocusTextBoxTextChanged;

                    defocusTextBox.TextChanged -= DefocusTextBoxTextChanged;
                    defocusTextBox.Text = defocus.ToString("F4");
                    defocusTextBox.TextChanged += DefocusTextBoxTextChanged;

                    intensityFocusTextBox.TextChanged -= IntensityFocusTextBoxTextChanged;
                    intensityFocusTextBox.Text = intensityFocus.ToString("F4");
                    intensityFocusTextBox.TextChanged += IntensityFocusTextBoxTextChanged;

                    intensityDefocusTextBox.TextChanged -= IntensityDefocusTextBoxTextChanged;
                    intensityDefocusTextBox.Text = intensityDefocus.ToString("F4");
                    intensityDefocusTextBox.TextChanged += IntensityDefocusTextBoxTextChanged;

                    objectiveFocusTextBox.TextChanged -= ObjectiveFocusTextBoxTextChanged;
                    objectiveFocusTextBox.Text = objectiveFocus.ToString("F4");
                    objectiveFocusTextBox.TextChanged += ObjectiveFocusTextBoxTextChanged;

                    objectiveDefocusTextBox.TextChanged -= ObjectiveDefocusTextBoxTextChanged;
                    objectiveDefocusTextBox.Text = objectiveDefocus.ToString("F4");
                    objectiveDefocusTextBox.TextChanged += ObjectiveDefocusTextBoxTextChanged;
                });
            });
        }

        private void RefreshApertureUI()
        {
            QueueUserWorkItem(() =>
            {
                // State is read twice and SelectedAperture once, on the worker, from whatever
                // mechanism _selectedApertureMechanism holds at that moment; the display follows
                // the same rules as SelectApertureMechanism.
                var isEnabled = _selectedApertureMechanism.State == ApertureMechanismState.Retracted
                || _selectedApertureMechanism.State == ApertureMechanismState.Inserted;

                var isInserted = _selectedApertureMechanism.State == ApertureMechanismState.Inserted;

                var selectedAperture = _selectedApertureMechanism.SelectedAperture;
                Send(() =>
                {
                    // The enabled box is set with its handler detached, so a change in the
                    // polled state does not call Enable or Disable on the mechanism.
                    apertureMechanismEnabledStateCheckBox.CheckStateChanged -= ApertureMechanismEnabledStateCheckboxChanged;
                    apertureMechanismEnabledStateCheckBox.Checked = isEnabled;
                    apertureMechanismEnabledStateCheckBox.CheckStateChanged += ApertureMechanismEnabledStateCheckboxChanged;
                    apertureMechanismInsertionStateCheckBox.Enabled = isEnabled;

                    apertureMechanismInsertionStateCheckBox.CheckStateChanged -= ApertureMechanismInsertionStateCheckboxChanged;
                    apertureMechanismInsertionStateCheckBox.Checked = isInserted;
                    apertureMechanismInsertionStateCheckBox.CheckStateChanged += ApertureMechanismInsertionStateCheckboxChanged;

                    aperturesComboBox.Enabled = isEnabled;
                    selectedApertureLabel.Enabled = isEnabled;

                    // Without a selected aperture the combo is cleared; otherwise IndexOf gives -1
                    // when the aperture is not among the bound items.
                    if (selectedAperture == null)
                    {
                        aperturesComboBox.SelectedIndex = -1;
                    }
                    else
                    {
                        var selectedApertureIndex = aperturesComboBox.Items
                            .IndexOf(selectedAperture);
                        aperturesComboBox.SelectedIndex = selectedApertureIndex;
                    }
                });
            });
        }

        /// <summary>
        /// Uses the same display path as the PositionChanged event, but first reads Position on a
        /// worker.
        /// </summary>
        private void FillStagePositionUI()
        {
            QueueUserWorkItem(() =>
            {
                var stagePos = _instrument.Column.Stage.Position;
                SetStagePositionValuesInControl(stagePos);
            });
        }

        /// <summary>
        /// Can be called from any thread, because only the label writes are marshalled.
        /// </summary>
        private void SetStagePositionValuesInControl(SharedObjects.StagePosition pos)
        {
            Send(() =>
            {
                // Positions are metres shown in micrometres with default formatting: 1.25e-5 shows
                // as 12.5.
                this.stagePosXLabel.Text = (pos.X * 1e6).ToString();
                this.stagePosYLabel.Text = (pos.Y * 1e6).ToString();
                this.stagePosZLabel.Text = (pos.Z * 1e6).ToString();
            });
        }

        /// <summary>
        /// Reads the position on a worker and copies it into the target boxes on the UI thread.
        /// </summary>
        private void CopyStagePosBtn_Click(object sender, EventArgs e)
        {
            QueueUserWorkItem(() =>
            {
                var stagePos = _instrument.Column.Stage.Position;
                Send(() =>
                {
                    this.stagePosXTextBox.Text = (stagePos.X * 1e6).ToString();
                    this.stagePosYTextBox.Text = (stagePos.Y * 1e6).ToString();
                    this.stagePosZTextBox.Text = (stagePos.Z * 1e6).ToString();
                    // Relative is cleared so that pressing Set Stage Position with the boxes
                    // unchanged moves to where the stage already is.
                    StagePosRelativeCheckBox.Checked = false;
                });
            });

        }

        /// <summary>
        /// Both the button that loses its check and the one that gains it raise CheckedChanged.
        /// </summary>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (_ignoreRadioButtonCheckedChanged)
                return;
            var radioButton = (RadioButton)sender;
            // Only the newly checked button acts.
            if (radioButton.Checked)
            {
                // The Tag strings set in InitializeComponent are parsed as ValveState names; the
                // valve call then runs on the UI thread, not through QueueUserWorkItem.
                var valveState = (ValveState)Enum.Parse(typeof(ValveState), (string)radioButton.Tag);
                switch (valveState)
                {
                    case ValveState.Closed:
                        _instrument.Vacuum.CloseColumnValves();
                        break;
                    case ValveState.Opened:
                        _instrument.Vacuum.OpenColumnValves();
                        break;
                    default:
                        // A Tag naming any other ValveState throws here, on the UI thread.
                        throw new ArgumentException(string.Format("Setting Column Valves to {0} is not supported.", valveState), nameof(sender));
                }
            }
        }

        /// <summary>
        /// Called from the constructor and from the instrument's ValveStateChanged event; Send
        /// brings both callers onto the UI thread.
        /// </summary>
        private void OnColumnValvesStateChanged(ValveState valvesState)
        {
            Send(() =>
            {
                _ignoreRadioButtonCheckedChanged = true;
                try
                {
                    foreach (var radioButton in valvesStateGroupBox.Controls.OfType<RadioButton>())
                    {
                        // The button whose Tag equals the state's name is checked and every other
                        // button is unchecked; a state that matches no Tag leaves all buttons
                        // unchecked.
                        radioButton.Checked = (string)radioButton.Tag == valvesState.ToString();
                    }
                }
                finally
                {
                    // Reset in finally, so an exception while setting the buttons cannot leave
                    // valve clicks ignored for good.
                    _ignoreRadioButtonCheckedChanged = false;
                }
            });
        }

        private void QueueUserWorkItem(Action action)
        {
            // Delegate BeginInvoke runs the action asynchronously on a thread-pool thread and
            // passes the action itself as state so the callback can end the call; requests queued
            // this way have no ordering among themselves.
            action.BeginInvoke(QueueUserWorkItemCallback, action);
        }

        private void QueueUserWorkItemCallback(IAsyncResult ar)
        {
            var action = (Action)ar.AsyncState;
            try
            {
                // EndInvoke rethrows any exception the action threw; it is caught here, on the
                // worker thread.
                action.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                // Shown on the UI thread with the full exception text as the body and the message
                // as the caption.
                Send(() => MessageBox.Show(this, ex.ToString(), ex.Message));
            }
        }

        private void Send(Action action)
        {
            // Synchronous: the caller blocks until the UI thread has run the action, and a call
            // made on the UI thread runs inline.
            _synchronizationContext.Send((_) => { action(); }, null);
        }

        #endregion

        #region Deflectors

        /// <summary>
        /// One handler serves all eight deflector boxes, so an edit to any box sends every pair
        /// that currently parses, not only the pair that changed.
        /// </summary>
        private void OnDeflectorTextChanged(object sender, EventArgs e)
        {
            if (_ignoreDeflectorTextChanged)
                return;
            // A pair is skipped when either coordinate fails to parse, for example an empty box or
            // a lone '-'; values are sent without unit conversion.
            var imageBeam = GetSizeFromText(imageBeamX.Text, imageBeamY.Text);
            if(imageBeam != null) QueueUserWorkItem(() => _instrument.Column.Optics.Projection.ImageBeamShift = (SizeF)imageBeam);

            var beam = GetSizeFromText(beamX.Text, beamY.Text);
            if (beam != null) QueueUserWorkItem(() => _instrument.Column.Optics.Illumination.BeamShift = (SizeF)beam);

            var image = GetSizeFromText(imageX.Text, imageY.Text);
            if (image != null) QueueUserWorkItem(() => _instrument.Column.Optics.Projection.ImageShift = (SizeF)image);

            var diffraction = GetSizeFromText(diffractionX.Text, diffractionY.Text);
            if (diffraction != null) QueueUserWorkItem(() => _instrument.Column.Optics.Projection.DiffractionShift = (SizeF)diffraction);
        }

        private static SizeF? GetSizeFromText(string xText, string yText)
        {

            // Both coordinates must parse in the current culture; && stops after a failed x, and
            // null tells the caller to skip the pair.
            if (float.TryParse(xText, out float x) && float.TryParse(yText, out float y))
            {
                return new SizeF(x, y);
            }

            return null;
        }

        /// <summary>
        /// Reads all four shifts on the calling thread, which is the timer thread or the UI thread,
        /// before a single marshalled write.
        /// </summary>
        private void RefreshDeflectors()
        {
            var imageBeam = _instrument.Column.Optics.Projection.ImageBeamShift;
            var beam = _instrument.Column.Optics.Illumination.BeamShift;
            var image = _instrument.Column.Optics.Projection.ImageShift;
            var diffraction = _instrument.Column.Optics.Projection.DiffractionShift;

            Send(() =>
            {
                // Writing these boxes raises TextChanged. The flag stops OnDeflectorTextChanged
                // from re-queuing writes of all four shifts back to the instrument.
                _ignoreDeflectorTextChanged = true;
                try
                {
                    // Nine decimals in the invariant culture: a width of 1.5e-7 shows as
                    // 0.000000150.
                    imageBeamX.Text = imageBeam.Width.ToString("F9", CultureInfo.InvariantCulture);
                    imageBeamY.Text = imageBeam.Height.ToString("F9", CultureInfo.InvariantCulture);
                    beamX.Text = beam.Width.ToString("F9", CultureInfo.InvariantCulture);
                    beamY.Text = beam.Height.ToString("F9", CultureInfo.InvariantCulture);
                    imageX.Text = image.Width.ToString("F9", CultureInfo.InvariantCulture);
                    imageY.Text = image.Height.ToString("F9", CultureInfo.InvariantCulture);
                    diffractionX.Text = diffraction.Width.ToString("F9", CultureInfo.InvariantCulture);
                    diffractionY.Text = diffraction.Height.ToString("F9", CultureInfo.InvariantCulture);
                }
                finally
                {
                    _ignoreDeflectorTextChanged = false;
                }
            });
        }

        private void RefreshBeamStopperStatus()
        {
            Send(() =>
            {
                // The state is read inside Send, so this instrument call runs on the UI thread.
                statusTextBox.Text = _instrument.Column.BeamStopper.State.ToString();
            });
        }

        /// <summary>
        /// Called directly on the UI thread; the status box catches up on the next timer refresh.
        /// </summary>
        private void InsertButton_Click(object sender, EventArgs e)
        {
            _instrument.Column.BeamStopper.Insert();
        }

        private void RetractButton_Click(object sender, EventArgs e)
        {
            _instrument.Column.BeamStopper.Retract();
        }

        #endregion

        /// <summary>
        /// Override for "SetVisibleCore" in the base WinForms class. Toggles the "visibility" of the entire UI. 
        /// Due to the separate application paradigm, the UI will be visible or "shown" differently than a typical UI would.
        /// As a result, this override is necessary for the UI to be visible or "opened." Be sure that _allowVisible is set to true
        /// before trying to make the UI visible, and also make sure to call RefreshUI to ensure current values are shown.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            // This test checks whether the state of the current visible instance can be set is allowed.
            if (!_allowVisible)
            {
                // Forcing false keeps the form hidden whatever asks to show it, until
                // MakeVisibleInstrumentUI sets the flag.
                value = false;

                // This checks if the current UI handle has been created.
                if (!IsHandleCreated)
                {
                    // This method creates a new handle for the current instance.
                    CreateHandle();
                }
            }
            base.SetVisibleCore(value);
        }

        /// <summary>
        /// Override for the FormClosing event from the base WinForms class. As a separate application, the closing of the UI has separate behavior. 
        /// In this case, we also stop the timer polling to avoid unnecessary updates, and then if closing is allowed, we set the UI value to hidden 
        /// and cancel the FormClosingEvent.
        /// </summary>
        /// <param name="e"> The form event tied to the FormClosingAction</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stop the timer polling the data in the window
            _timer.Stop();

            // If closing(meaning the app needs to close down), we let it close; otherwise we hide the UI.
            if (!_allowClose)
            {
                // The base method for FormClosing sets the value of the UI to visible, which we do not want. Thus we set the visibility of the current UI to hidden and cancel the form event, otherwise the application will prematurely terminate.
                this.Hide();
                e.Cancel = true;
            }
            // The base handler still runs after cancelling, so FormClosing subscribers receive the
            // event with Cancel already set.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The logic for making the entire UI visible. For reasons, the  visibility of the UI has to ben set separately, especially in relation to the WinForms method for SetVisibleCore. 
        /// After toggling the visibility, we set the WindowState of the UI to Normal, and then call RefreshUI to collect all of the current data.
        /// </summary>
        private void MakeVisibleInstrumentUI()
        {
            // Start the polling timer for the UI
            _timer.Start();

            // This is so that when MVUI is called, the UI is allowed to make the toggle to visible
            _allowVisible = true;


            // Show goes through SetVisibleCore, which now passes true because _allowVisible was
            // set above.
            Show();
            // The constructor set Maximized; the shown window is switched to Normal.
            WindowState = FormWindowState.Normal;

            // Refreshes at once on the UI thread, so values appear without waiting two seconds for
            // the first tick.
            RefreshUI();
        }

        #region Magnifcation

        /// <summary>
        /// This item is used because "rounding" issues happen because the value might cycle between two or more numbers with some decimal or precision changes. This can result in the UI cycling between different values, must undesirable.
        /// To that end, a wrapper class was created that allows for the displayed magnification value to have the actual value simultaneously, which allows a selected value to be "recognized" by the UI.
        /// </summary>
        private class ComboMagnificationItem
        {

            /// <summary>
            /// ItemText is what the combo shows, ItemValue is what SelectMagnification sends, and
            /// ItemDisplayedValue is what Equals compares against.
            /// </summary>
            public ComboMagnificationItem(string itemText, double itemValue, double itemDisplayedValue)
            {
                ItemText = itemText;
                ItemValue = itemValue;
                ItemDisplayedValue = itemDisplayedValue;
            }

            public string ItemText
            {
                get;
            }

            public double ItemValue
            {
                get;
            }

            public double ItemDisplayedValue
            {
                get;
            }

            public override String ToString()
            {
                return ItemText;
            }

            public override bool Equals(Object obj)
            {
                // Equals matches only a double, never another item or any other type, and is true
                // when that double exactly equals ItemDisplayedValue; this lets IndexOf on the
                // combo's items find the entry for a raw magnification read from the instrument.
                if (obj is double d)
                {
                    return ItemDisplayedValue == d;
                }
                return false;
            }

            /// <summary>
            /// Returns the same value for every item, so any two items share a hash.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }
        }


        #endregion


        // Set up the MagnificationValues combo box with the different values array based on the available lens mode
        private void AddMagnificationValueItemsToCombo()
        {
            // Magnifications are fetched for the objective lens mode current at construction, and
            // the list is not rebuilt later.
            var magValues = _instrument.Column.Optics.Projection.GetTemMagnifications(_instrument.Column.Mode.ObjectiveLensMode);
            foreach (var magValue in magValues)
            {
                //Display only the integer part
                int displayedValue = (int)magValue.Value;
                // The text drops the fraction, so 1250.7 shows as "1250x", while both stored
                // values keep 1250.7.
                magnificationSelectorCombo.Items.Add(new ComboMagnificationItem(/*itemText*/ $"{displayedValue}x", /*itemValue*/ magValue.Value, /*itemDisplayedValue*/ magValue.Value));
            }
        }

        // Set up the MagnificationSeries combo box
        private void AddMagnificationSeriesValuesToCombo()
        {
            // RefreshMagnificationSeriesUI finds the instrument's series in this two-item array by
            // IndexOf.
            var values = new[] { MagnificationSeries.Low, MagnificationSeries.High };
            magnificationSeriesComboBox.DataSource = values;
        }

        /// <summary>
        /// Items are added as boxed ints; SelectSpotSize unboxes them as int, and
        /// RefreshCurrentSpotSizeUI casts the polled index to int to find them.
        /// </summary>
        private void AddSpotSizeIndicesToCombo()
        {
            var spotSizeRange = _instrument.Column.Optics.Illumination.GetSpotSizeRange();
            var rangeValues = Enumerable.Range(spotSizeRange.Minimum, spotSizeRange.Maximum);

            //Add to combo and set current spot size
            foreach (var spotSizeValue in rangeValues) { spotSizeSelectorCombo.Items.Add(spotSizeValue); };
            SetCurrentSpotSize();
        }

        private void SetCurrentSpotSize()
        {
            spotSizeSelectorCombo.SelectedValue = _instrument.Column.Optics.Illumination.SpotSizeIndex;
        }

        private void InitializeCondenserModesComboBox()
        {
            var allModes = new[] { CondenserMode.StemMode, CondenserMode.TemMode };
            condenserModeComboBox.DataSource = allModes;

            // IndexOf gives -1 for a condenser mode outside the two listed, which leaves nothing
            // selected.
            var currentModeIndex = condenserModeComboBox.Items.IndexOf(_instrument.Column.Optics.Illumination.CondenserMode);
            condenserModeComboBox.SelectedIndex = currentModeIndex;
            //The conderser lens system may not support changing the current mode.
            //In that case, we need to disable the comboBox.
            condenserModeComboBox.Enabled = _instrument.Configuration.CondenserLensSystem != CondenserLensSystem.Unsupported;
        }

        /// <summary>
        /// Fires only on user selection, and the combo is disabled when the condenser lens system
        /// is Unsupported.
        /// </summary>
        private void SelectCondenserMode(object sender, EventArgs e)
        {
            var condenserMode = (CondenserMode)condenserModeComboBox.SelectedValue;
            QueueUserWorkItem(() => { _instrument.Column.Optics.Illumination.CondenserMode = condenserMode; });
        }

        private void InitializeCheckBoxIsRecoveringFromFlashover()
        {
            // The flashover box can be used only with a thermionic source.
            checkBoxIsRecoveringFromFlashover.Enabled = _instrument.Column.Source.Type == SourceType.Thermionic;
        }
        private void CheckBoxIsRecoveringFromFlashoverCheckedChanged(object sender, EventArgs e)
        {
            var isChecked = checkBoxIsRecoveringFromFlashover.Checked;
            // Queues the write; no refresh in this class reads the value back, so the box keeps
            // whatever the user set.
            QueueUserWorkItem(() => _instrument.Column.Source.IsRecoveringFromFlashover = isChecked);
        }

        private void ScanRotationTextBoxTextChanged(object sender, EventArgs e)
        {
            double scanRotationInDegrees;
            if (double.TryParse(scanRotationTextBox.Text, out scanRotationInDegrees))
            {
                // Degrees to radians: 30 in the box becomes 30 / 180 * π ≈ 0.5236.
                var scanRotationRads = scanRotationInDegrees / 180 * Math.PI;
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.ScanRotation = scanRotationRads;
                });
            }
        }

        /// <summary>
        /// Focus is parsed in the current culture and sent as typed, with no unit conversion.
        /// </summary>
        private void FocusTextBoxTextChanged(object sender, EventArgs ea)
        {
            double focus;
            if (double.TryParse(focusTextBox.Text, out focus))
            {
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.Optics.Projection.Focus = focus;
                });
            }
        }

        private void DefocusTextBoxTextChanged(object sender, EventArgs ea)
        {
            double defocus;
            double defocusInMicrons;
            if (double.TryParse(defocusTextBox.Text, out defocusInMicrons))
            {
                // Micrometres to metres: -2.5 becomes -2.5e-6, the inverse of the scaling in
                // RefreshFocusUI.
                defocus = defocusInMicrons / 1e6;
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.Optics.Projection.Defocus = defocus;
                });
            }
        }

        /// <summary>
        /// Sent unconverted, like Focus.
        /// </summary>
        private void IntensityFocusTextBoxTextChanged(object sender, EventArgs ea)
        {
            double intensityFocus;
            if (double.TryParse(intensityFocusTextBox.Text, out intensityFocus))
            {
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.Optics.Illumination.IntensityFocus = intensityFocus;
                });
            }
        }

        /// <summary>
        /// Uses the same micrometre-to-metre scaling as DefocusTextBoxTextChanged.
        /// </summary>
        private void IntensityDefocusTextBoxTextChanged(object sender, EventArgs ea)
        {
            double intensityDefocus;
            double intensityDefocusInMicrons;
            if (double.TryParse(intensityDefocusTextBox.Text, out intensityDefocusInMicrons))
            {
                intensityDefocus = intensityDefocusInMicrons / 1e6;
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.Optics.Illumination.IntensityDefocus = intensityDefocus;
                });
            }
        }


        /// <summary>
        /// Sent unconverted; RefreshFocusUI also shows ObjectiveFocus without scaling.
        /// </summary>
        private void ObjectiveFocusTextBoxTextChanged(object sender, EventArgs ea)
        {
            double objectiveFocus;
            if (double.TryParse(objectiveFocusTextBox.Text, out objectiveFocus))
            {
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.Optics.Projection.ObjectiveFocus = objectiveFocus;
                });
            }
        }

        /// <summary>
        /// Scaled by 1e-6 here, and RefreshFocusUI multiplies ObjectiveDefocus by 1e6 for display,
        /// so an edit round-trips.
        /// </summary>
        private void ObjectiveDefocusTextBoxTextChanged(object sender, EventArgs ea)
        {
            double objectiveDefocus;
            double objectiveDefocusInMicrons;
            if (double.TryParse(objectiveDefocusTextBox.Text, out objectiveDefocusInMicrons))
            {
                objectiveDefocus = objectiveDefocusInMicrons / 1e6;
                QueueUserWorkItem(() =>
                {
                    _instrument.Column.Optics.Projection.ObjectiveDefocus = objectiveDefocus;
                });
            }
        }

        private void HandleKeyPressNumeric(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass, and so do digits, '.' and '-', which go on to
            // the checks below; any other key is swallowed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }

            if (e.KeyChar == '.')
            {
                // A second '.' is rejected; for a sender that is not a TextBox, the
                // null-conditional yields null, the comparison is false and the key passes.
                if ((sender as TextBox)?.Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }

            // '-' is allowed once and only at the start: at caret position 0 in '12' it passes, at
            // position 1 it is rejected, and a box that already holds '-' rejects it wherever the
            // caret is.
            if (e.KeyChar == '-')
            {
                TextBox textBox = sender as TextBox;
                // Handling '-' needs a TextBox sender; any other sender throws here.
                if (textBox == null)
                    throw new InvalidOperationException("TextBox is null");

                if (textBox.Text.IndexOf('-') > -1)
                {
                    e.Handled = true;
                    return;
                }

                if (textBox.SelectionStart != 0)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Builds the tray icon and its two-item menu, tying the icon's lifetime to the components
        /// container.
        /// </summary>
        private void CreateNotificationIconMenuStructure()
        {
            // Create the notification icon (aka the little icon near the clock on the OS taskbar)
            _notifyIcon = new NotifyIcon(components);

            _contextMenu.Items.Add("&Open Application");
            _contextMenu.Items.Add("E&xit");

            // The Click wiring uses indexes 0 and 1, so the two Add calls above must stay in this
            // order.
            _contextMenu.Items[0].Click += menuItemOpen_Click;
            _contextMenu.Items[1].Click += menuItemExit_Click;

            // The icon is visible from construction, while the window itself stays hidden.
            _notifyIcon.Visible = true;

            // Custom icon setup.
            var currentAssembly = typeof(InstrumentSettingsForm).Assembly;
            // The icon must be embedded under exactly this resource name; for an unknown name
            // GetManifestResourceStream returns null and the Icon cannot be built.
            _notifyIcon.Icon = new System.Drawing.Icon(currentAssembly.GetManifestResourceStream("Rendario.Applications.Common.Omp.Offline.Resources.instrumentsettings.ico"));
            _notifyIcon.Text = @"Open Instrument Settings Window";

            _notifyIcon.ContextMenuStrip = _contextMenu;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the NotifyIcon created with it, which removes
            // the tray icon.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls. The two valve radio buttons and the Vacuum page are locals,
        /// reachable later only through valvesStateGroupBox.Controls, which
        /// OnColumnValvesStateChanged walks, and their Tags "Closed" and "Opened" must match
        /// ValveState names. Combos are wired to SelectionChangeCommitted, which fires only for
        /// user choices, so refreshes can set their selection freely; text boxes and check boxes
        /// use TextChanged, CheckedChanged and CheckStateChanged, which also fire on changes made
        /// in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.RadioButton closedRadioButton;
            System.Windows.Forms.RadioButton openedRadioButton;
            System.Windows.Forms.TabPage vacuumTabPage;
            this.valvesStateGroupBox = new System.Windows.Forms.GroupBox();
            this.btnHideWIndow = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Configuration = new System.Windows.Forms.TabPage();
            this.checkBoxStemModeAvailable = new System.Windows.Forms.CheckBox();
            this.Column = new System.Windows.Forms.TabPage();
            this.tabControlColumn = new System.Windows.Forms.TabControl();
            this.ColumnGeneral = new System.Windows.Forms.TabPage();
            this.instrumentModeLabel = new System.Windows.Forms.Label();
            this.instrumentModeCombo = new System.Windows.Forms.ComboBox();
            this.fullScanFieldOfViewLabel = new System.Windows.Forms.Label();
            this.fullScanFieldOfViewTextBox = new System.Windows.Forms.TextBox();
            this.scanRotationTextBox = new System.Windows.Forms.TextBox();
            this.scanRotationLabel = new System.Windows.Forms.Label();
            this.Source = new System.Windows.Forms.TabPage();
            this.checkBoxIsRecoveringFromFlashover = new System.Windows.Forms.CheckBox();
            this.Optics = new System.Windows.Forms.TabPage();
            this.magnificationSeriesLabel = new System.Windows.Forms.Label();
            this.magnificationSeriesComboBox = new System.Windows.Forms.ComboBox();
            this.objectiveDefocusLabel = new System.Windows.Forms.Label();
            this.objectiveDefocusTextBox = new System.Windows.Forms.TextBox();
            this.intensityDefocusLabel = new System.Windows.Forms.Label();
            this.intensityDefocusTextBox = new System.Windows.Forms.TextBox();
            this.illuminatedAreaTextBox = new System.Windows.Forms.TextBox();
            this.illuminatedAreaLabel = new System.Windows.Forms.Label();
            this.condenserModeComboBox = new System.Windows.Forms.ComboBox();
            this.condenserModeLabel = new System.Windows.Forms.Label();
            this.intensityLabel = new System.Windows.Forms.Label();
            this.tbIntensity = new System.Windows.Forms.TextBox();
            this.spotSizeLabel = new System.Windows.Forms.Label();
            this.spotSizeSelectorCombo = new System.Windows.Forms.ComboBox();
            this.selectMagnificationLabel = new System.Windows.Forms.Label();
            this.magnificationSelectorCombo = new System.Windows.Forms.ComboBox();
            this.focusLabel = new System.Windows.Forms.Label();
            this.focusTextBox = new System.Windows.Forms.TextBox();
            this.defocusLabel = new System.Windows.Forms.Label();
            this.defocusTextBox = new System.Windows.Forms.TextBox();
            this.intensityFocusLabel = new System.Windows.Forms.Label();
            this.intensityFocusTextBox = new System.Windows.Forms.TextBox();
            this.objectiveFocusLabel = new System.Windows.Forms.Label();
            this.objectiveFocusTextBox = new System.Windows.Forms.TextBox();
            this.Stage = new System.Windows.Forms.TabPage();
            this.CopyStagePosBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.stagePosZLabel = new System.Windows.Forms.Label();
            this.stagePosYLabel = new System.Windows.Forms.Label();
            this.stagePosXLabel = new System.Windows.Forms.Label();
            this.SetStagePosBtn = new System.Windows.Forms.Button();
            this.StagePosRelativeCheckBox = new System.Windows.Forms.CheckBox();
            this.stageZLabel = new System.Windows.Forms.Label();
            this.stageYLabel = new System.Windows.Forms.Label();
            this.stageXLabel = new System.Windows.Forms.Label();
            this.stagePosLabel = new System.Windows.Forms.Label();
            this.stagePosZTextBox = new System.Windows.Forms.TextBox();
            this.stagePosYTextBox = new System.Windows.Forms.TextBox();
            this.stagePosXTextBox = new System.Windows.Forms.TextBox();
            this.Apertures = new System.Windows.Forms.TabPage();
            this.groupBoxApertureMechanismSettings = new System.Windows.Forms.GroupBox();
            this.selectedApertureLabel = new System.Windows.Forms.Label();
            this.aperturesComboBox = new System.Windows.Forms.ComboBox();
            this.apertureMechanismEnabledStateCheckBox = new System.Windows.Forms.CheckBox();
            this.apertureMechanismInsertionStateCheckBox = new System.Windows.Forms.CheckBox();
            this.apertureMechanismLabel = new System.Windows.Forms.Label();
            this.apertureMechanismsComboBox = new System.Windows.Forms.ComboBox();
            this.deflectorsTabPage = new System.Windows.Forms.TabPage();
            this.imageBeamY = new System.Windows.Forms.TextBox();
            this.imageBeamX = new System.Windows.Forms.TextBox();
            this.labelImageBeam = new System.Windows.Forms.Label();
            this.beamStopperTabPage = new System.Windows.Forms.TabPage();
            this.RetractButton = new System.Windows.Forms.Button();
            this.InsertButton = new System.Windows.Forms.Button();
            this.beamStopperGroupBox = new System.Windows.Forms.GroupBox();
            this.beamStopperLabel = new System.Windows.Forms.Label();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.Acquisition = new System.Windows.Forms.TabPage();
            this.cameraLabel = new System.Windows.Forms.Label();
            this.cameraComboBox = new System.Windows.Forms.ComboBox();
            this.StemDetector = new System.Windows.Forms.TabPage();
            this.groupBoxStemDetectorSettings = new System.Windows.Forms.GroupBox();
            this.contrastLabel = new System.Windows.Forms.Label();
            this.contrastTextBox = new System.Windows.Forms.TextBox();
            this.brightnessLabel = new System.Windows.Forms.Label();
            this.brightnessTextBox = new System.Windows.Forms.TextBox();
            this.insertionStateCheckBox = new System.Windows.Forms.CheckBox();
            this.stemDetectorLabel = new System.Windows.Forms.Label();
            this.stemDetectorComboBox = new System.Windows.Forms.ComboBox();
            this.apertureMechanismTypeLabel = new System.Windows.Forms.Label();
            this.apertureMechanismTypeValueLabel = new System.Windows.Forms.Label();
            this.xLabel = new System.Windows.Forms.Label();
            this.yLabel = new System.Windows.Forms.Label();
            this.beamLabel = new System.Windows.Forms.Label();
            this.beamX = new System.Windows.Forms.TextBox();
            this.beamY = new System.Windows.Forms.TextBox();
            this.imageLabel = new System.Windows.Forms.Label();
            this.imageX = new System.Windows.Forms.TextBox();
            this.imageY = new System.Windows.Forms.TextBox();
            this.diffractionLabel = new System.Windows.Forms.Label();
            this.diffractionX = new System.Windows.Forms.TextBox();
            this.diffractionY = new System.Windows.Forms.TextBox();
            closedRadioButton = new System.Windows.Forms.RadioButton();
            openedRadioButton = new System.Windows.Forms.RadioButton();
            vacuumTabPage = new System.Windows.Forms.TabPage();
            vacuumTabPage.SuspendLayout();
            this.valvesStateGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.Configuration.SuspendLayout();
            this.Column.SuspendLayout();
            this.tabControlColumn.SuspendLayout();
            this.ColumnGeneral.SuspendLayout();
            this.Source.SuspendLayout();
            this.Optics.SuspendLayout();
            this.Stage.SuspendLayout();
            this.Apertures.SuspendLayout();
            this.groupBoxApertureMechanismSettings.SuspendLayout();
            this.deflectorsTabPage.SuspendLayout();
            this.beamStopperTabPage.SuspendLayout();
            this.beamStopperGroupBox.SuspendLayout();
            this.Acquisition.SuspendLayout();
            this.StemDetector.SuspendLayout();
            this.groupBoxStemDetectorSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // closedRadioButton
            // 
            closedRadioButton.AutoSize = true;
            closedRadioButton.Location = new System.Drawing.Point(6, 42);
            closedRadioButton.Name = "closedRadioButton";
            closedRadioButton.Size = new System.Drawing.Size(57, 17);
            closedRadioButton.TabIndex = 1;
            closedRadioButton.TabStop = true;
            closedRadioButton.Tag = "Closed";
            closedRadioButton.Text = "&Closed";
            closedRadioButton.UseVisualStyleBackColor = true;
            closedRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // openedRadioButton
            // 
            openedRadioButton.AutoSize = true;
            openedRadioButton.Location = new System.Drawing.Point(6, 19);
            openedRadioButton.Name = "openedRadioButton";
            openedRadioButton.Size = new System.Drawing.Size(51, 17);
            openedRadioButton.TabIndex = 0;
            openedRadioButton.TabStop = true;
            openedRadioButton.Tag = "Opened";
            openedRadioButton.Text = "&Open";
            openedRadioButton.UseVisualStyleBackColor = true;
            openedRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // vacuumTabPage
            // 
            vacuumTabPage.Controls.Add(this.valvesStateGroupBox);
            vacuumTabPage.Location = new System.Drawing.Point(4, 22);
            vacuumTabPage.Name = "vacuum";
            vacuumTabPage.Padding = new System.Windows.Forms.Padding(3);
            vacuumTabPage.Size = new System.Drawing.Size(749, 309);
            vacuumTabPage.TabIndex = 2;
            vacuumTabPage.Text = "Vacuum";
            vacuumTabPage.UseVisualStyleBackColor = true;
            // 
            // valvesStateGroupBox
            // 
            this.valvesStateGroupBox.Controls.Add(closedRadioButton);
            this.valvesStateGroupBox.Controls.Add(openedRadioButton);
            this.valvesStateGroupBox.Location = new System.Drawing.Point(60, 60);
            this.valvesStateGroupBox.Name = "valvesStateGroupBox";
            this.valvesStateGroupBox.Size = new System.Drawing.Size(100, 65);
            this.valvesStateGroupBox.TabIndex = 0;
            this.valvesStateGroupBox.TabStop = false;
            this.valvesStateGroupBox.Text = "Column Valves";
            // 
            // btnHideWIndow
            // 
            this.btnHideWIndow.Location = new System.Drawing.Point(598, 354);
            this.btnHideWIndow.Name = "btnHideWIndow";
            this.btnHideWIndow.Size = new System.Drawing.Size(140, 45);
            this.btnHideWIndow.TabIndex = 0;
            this.btnHideWIndow.Text = "Hide Window";
            this.btnHideWIndow.UseVisualStyleBackColor = true;
            this.btnHideWIndow.Click += new System.EventHandler(this.hideWindowBtn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Configuration);
            this.tabControl1.Controls.Add(this.Column);
            this.tabControl1.Controls.Add(vacuumTabPage);
            this.tabControl1.Controls.Add(this.Acquisition);
            this.tabControl1.Controls.Add(this.StemDetector);
            this.tabControl1.Location = new System.Drawing.Point(-1, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(757, 335);
            this.tabControl1.TabIndex = 3;
            // 
            // Configuration
            // 
            this.Configuration.Controls.Add(this.checkBoxStemModeAvailable);
            this.Configuration.Location = new System.Drawing.Point(4, 22);
            this.Configuration.Name = "Configuration";
            this.Configuration.Padding = new System.Windows.Forms.Padding(3);
            this.Configuration.Size = new System.Drawing.Size(749, 309);
            this.Configuration.TabIndex = 0;
            this.Configuration.Text = "Configuration";
            this.Configuration.UseVisualStyleBackColor = true;
            // 
            // checkBoxStemModeAvailable
            // 
            this.checkBoxStemModeAvailable.AutoSize = true;
            this.checkBoxStemModeAvailable.Location = new System.Drawing.Point(63, 64);
            this.checkBoxStemModeAvailable.Name = "checkBoxStemModeAvailable";
            this.checkBoxStemModeAvailable.Size = new System.Drawing.Size(130, 17);
            this.checkBoxStemModeAvailable.TabIndex = 4;
            this.checkBoxStemModeAvailable.Text = "STEM mode available";
            this.checkBoxStemModeAvailable.UseVisualStyleBackColor = true;
            this.checkBoxStemModeAvailable.CheckedChanged += new System.EventHandler(this.CheckBoxStemModeAvailableCheckedChanged);
            // 
            // Column
            // 
            this.Column.Controls.Add(this.tabControlColumn);
            this.Column.Location = new System.Drawing.Point(4, 22);
            this.Column.Name = "Column";
            this.Column.Padding = new System.Windows.Forms.Padding(3);
            this.Column.Size = new System.Drawing.Size(749, 309);
            this.Column.TabIndex = 0;
            this.Column.Text = "Column";
            this.Column.UseVisualStyleBackColor = true;
            // 
            // tabControlColumn
            // 
            this.tabControlColumn.Controls.Add(this.ColumnGeneral);
            this.tabControlColumn.Controls.Add(this.Source);
            this.tabControlColumn.Controls.Add(this.Optics);
            this.tabControlColumn.Controls.Add(this.Stage);
            this.tabControlColumn.Controls.Add(this.Apertures);
            this.tabControlColumn.Controls.Add(this.deflectorsTabPage);
            this.tabControlColumn.Controls.Add(this.beamStopperTabPage);
            this.tabControlColumn.Location = new System.Drawing.Point(9, 6);
            this.tabControlColumn.Name = "tabControlColumn";
            this.tabControlColumn.SelectedIndex = 0;
            this.tabControlColumn.Size = new System.Drawing.Size(726, 297);
            this.tabControlColumn.TabIndex = 0;
            // 
            // ColumnGeneral
            // 
            this.ColumnGeneral.Controls.Add(this.instrumentModeLabel);
            this.ColumnGeneral.Controls.Add(this.instrumentModeCombo);
            this.ColumnGeneral.Controls.Add(this.fullScanFieldOfViewLabel);
            this.ColumnGeneral.Controls.Add(this.fullScanFieldOfViewTextBox);
            this.ColumnGeneral.Controls.Add(this.scanRotationTextBox);
            this.ColumnGeneral.Controls.Add(this.scanRotationLabel);
            this.ColumnGeneral.Location = new System.Drawing.Point(4, 22);
            this.ColumnGeneral.Name = "ColumnGeneral";
            this.ColumnGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.ColumnGeneral.Size = new System.Drawing.Size(718, 271);
            this.ColumnGeneral.TabIndex = 0;
            this.ColumnGeneral.Text = "General";
            this.ColumnGeneral.UseVisualStyleBackColor = true;
            // 
            // instrumentModeLabel
            // 
            this.instrumentModeLabel.AutoSize = true;
            this.instrumentModeLabel.Location = new System.Drawing.Point(41, 36);
            this.instrumentModeLabel.Name = "instrumentModeLabel";
            this.instrumentModeLabel.Size = new System.Drawing.Size(122, 13);
            this.instrumentModeLabel.TabIndex = 20;
            this.instrumentModeLabel.Text = "Select Instrument Mode:";
            // 
            // instrumentModeCombo
            // 
            this.instrumentModeCombo.FormattingEnabled = true;
            this.instrumentModeCombo.Location = new System.Drawing.Point(182, 33);
            this.instrumentModeCombo.Name = "instrumentModeCombo";
            this.instrumentModeCombo.Size = new System.Drawing.Size(94, 21);
            this.instrumentModeCombo.TabIndex = 21;
            this.instrumentModeCombo.SelectionChangeCommitted += new System.EventHandler(this.SelectInstrumentMode);
            // 
            // fullScanFieldOfViewLabel
            // 
            this.fullScanFieldOfViewLabel.AutoSize = true;
            this.fullScanFieldOfViewLabel.Location = new System.Drawing.Point(29, 73);
            this.fullScanFieldOfViewLabel.Name = "fullScanFieldOfViewLabel";
            this.fullScanFieldOfViewLabel.Size = new System.Drawing.Size(134, 13);
            this.fullScanFieldOfViewLabel.TabIndex = 18;
            this.fullScanFieldOfViewLabel.Text = "Field Of View (STEM) (μm):";
            // 
            // fullScanFieldOfViewTextBox
            // 
            this.fullScanFieldOfViewTextBox.Location = new System.Drawing.Point(182, 70);
            this.fullScanFieldOfViewTextBox.Name = "fullScanFieldOfViewTextBox";
            this.fullScanFieldOfViewTextBox.Size = new System.Drawing.Size(94, 20);
            this.fullScanFieldOfViewTextBox.TabIndex = 19;
            this.fullScanFieldOfViewTextBox.TextChanged += new System.EventHandler(this.FullScanFieldOfViewTextBox_TextChanged);
            this.fullScanFieldOfViewTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // scanRotationTextBox
            // 
            this.scanRotationTextBox.Location = new System.Drawing.Point(182, 106);
            this.scanRotationTextBox.Name = "scanRotationTextBox";
            this.scanRotationTextBox.Size = new System.Drawing.Size(94, 20);
            this.scanRotationTextBox.TabIndex = 17;
            this.scanRotationTextBox.TextChanged += new System.EventHandler(this.ScanRotationTextBoxTextChanged);
            this.scanRotationTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // scanRotationLabel
            // 
            this.scanRotationLabel.AutoSize = true;
            this.scanRotationLabel.Location = new System.Drawing.Point(46, 109);
            this.scanRotationLabel.Name = "scanRotationLabel";
            this.scanRotationLabel.Size = new System.Drawing.Size(117, 13);
            this.scanRotationLabel.TabIndex = 16;
            this.scanRotationLabel.Text = "Scan Rotation (STEM):";
            // 
            // Source
            // 
            this.Source.Controls.Add(this.checkBoxIsRecoveringFromFlashover);
            this.Source.Location = new System.Drawing.Point(4, 22);
            this.Source.Name = "Source";
            this.Source.Padding = new System.Windows.Forms.Padding(3);
            this.Source.Size = new System.Drawing.Size(718, 271);
            this.Source.TabIndex = 0;
            this.Source.Text = "Source";
            this.Source.UseVisualStyleBackColor = true;
            // 
            // checkBoxIsRecoveringFromFlashover
            // 
            this.checkBoxIsRecoveringFromFlashover.AutoSize = true;
            this.checkBoxIsRecoveringFromFlashover.Location = new System.Drawing.Point(63, 64);
            this.checkBoxIsRecoveringFromFlashover.Name = "checkBoxIsRecoveringFromFlashover";
            this.checkBoxIsRecoveringFromFlashover.Size = new System.Drawing.Size(263, 17);
            this.checkBoxIsRecoveringFromFlashover.TabIndex = 4;
            this.checkBoxIsRecoveringFromFlashover.Text = "Thermionic source has flashover and is recovering";
            this.checkBoxIsRecoveringFromFlashover.UseVisualStyleBackColor = true;
            this.checkBoxIsRecoveringFromFlashover.CheckedChanged += new System.EventHandler(this.CheckBoxIsRecoveringFromFlashoverCheckedChanged);
            // 
            // Optics
            // 
            this.Optics.Controls.Add(this.magnificationSeriesLabel);
            this.Optics.Controls.Add(this.magnificationSeriesComboBox);
            this.Optics.Controls.Add(this.objectiveDefocusLabel);
            this.Optics.Controls.Add(this.objectiveDefocusTextBox);
            this.Optics.Controls.Add(this.intensityDefocusLabel);
            this.Optics.Controls.Add(this.intensityDefocusTextBox);
            this.Optics.Controls.Add(this.illuminatedAreaTextBox);
            this.Optics.Controls.Add(this.illuminatedAreaLabel);
            this.Optics.Controls.Add(this.condenserModeComboBox);
            this.Optics.Controls.Add(this.condenserModeLabel);
            this.Optics.Controls.Add(this.intensityLabel);
            this.Optics.Controls.Add(this.tbIntensity);
            this.Optics.Controls.Add(this.spotSizeLabel);
            this.Optics.Controls.Add(this.spotSizeSelectorCombo);
            this.Optics.Controls.Add(this.selectMagnificationLabel);
            this.Optics.Controls.Add(this.magnificationSelectorCombo);
            this.Optics.Controls.Add(this.focusLabel);
            this.Optics.Controls.Add(this.focusTextBox);
            this.Optics.Controls.Add(this.defocusLabel);
            this.Optics.Controls.Add(this.defocusTextBox);
            this.Optics.Controls.Add(this.intensityFocusLabel);
            this.Optics.Controls.Add(this.intensityFocusTextBox);
            this.Optics.Controls.Add(this.objectiveFocusLabel);
            this.Optics.Controls.Add(this.objectiveFocusTextBox);
            this.Optics.Location = new System.Drawing.Point(4, 22);
            this.Optics.Name = "Optics";
            this.Optics.Padding = new System.Windows.Forms.Padding(3);
            this.Optics.Size = new System.Drawing.Size(718, 271);
            this.Optics.TabIndex = 0;
            this.Optics.Text = "Optics";
            this.Optics.UseVisualStyleBackColor = true;
            // 
            // magnificationSeriesLabel
            // 
            this.magnificationSeriesLabel.AutoSize = true;
            this.magnificationSeriesLabel.Location = new System.Drawing.Point(7, 222);
            this.magnificationSeriesLabel.Name = "magnificationSeriesLabel";
            this.magnificationSeriesLabel.Size = new System.Drawing.Size(170, 13);
            this.magnificationSeriesLabel.TabIndex = 29;
            this.magnificationSeriesLabel.Text = "Select Magnification Series (TEM):";
            // 
            // magnificationSeriesComboBox
            // 
            this.magnificationSeriesComboBox.FormattingEnabled = true;
            this.magnificationSeriesComboBox.Location = new System.Drawing.Point(188, 219);
            this.magnificationSeriesComboBox.Name = "magnificationSeriesComboBox";
            this.magnificationSeriesComboBox.Size = new System.Drawing.Size(89, 21);
            this.magnificationSeriesComboBox.TabIndex = 28;
            this.magnificationSeriesComboBox.SelectionChangeCommitted += new System.EventHandler(this.SelectMagnificationSeries);
            // 
            // objectiveDefocusLabel
            // 
            this.objectiveDefocusLabel.AutoSize = true;
            this.objectiveDefocusLabel.Location = new System.Drawing.Point(367, 222);
            this.objectiveDefocusLabel.Name = "objectiveDefocusLabel";
            this.objectiveDefocusLabel.Size = new System.Drawing.Size(158, 13);
            this.objectiveDefocusLabel.TabIndex = 26;
            this.objectiveDefocusLabel.Text = "Objective defocus (STEM) (μm):";
            // 
            // objectiveDefocusTextBox
            // 
            this.objectiveDefocusTextBox.Location = new System.Drawing.Point(536, 219);
            this.objectiveDefocusTextBox.Name = "objectiveDefocusTextBox";
            this.objectiveDefocusTextBox.Size = new System.Drawing.Size(89, 20);
            this.objectiveDefocusTextBox.TabIndex = 27;
            this.objectiveDefocusTextBox.TextChanged += new System.EventHandler(this.ObjectiveDefocusTextBoxTextChanged);
            // 
            // intensityDefocusLabel
            // 
            this.intensityDefocusLabel.AutoSize = true;
            this.intensityDefocusLabel.Location = new System.Drawing.Point(373, 146);
            this.intensityDefocusLabel.Name = "intensityDefocusLabel";
            this.intensityDefocusLabel.Size = new System.Drawing.Size(152, 13);
            this.intensityDefocusLabel.TabIndex = 24;
            this.intensityDefocusLabel.Text = "Intensity defocus (STEM) (μm):";
            // 
            // intensityDefocusTextBox
            // 
            this.intensityDefocusTextBox.Location = new System.Drawing.Point(536, 143);
            this.intensityDefocusTextBox.Name = "intensityDefocusTextBox";
            this.intensityDefocusTextBox.Size = new System.Drawing.Size(89, 20);
            this.intensityDefocusTextBox.TabIndex = 25;
            this.intensityDefocusTextBox.TextChanged += new System.EventHandler(this.IntensityDefocusTextBoxTextChanged);
            this.intensityDefocusTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // illuminatedAreaTextBox
            // 
            this.illuminatedAreaTextBox.Location = new System.Drawing.Point(188, 29);
            this.illuminatedAreaTextBox.Name = "illuminatedAreaTextBox";
            this.illuminatedAreaTextBox.Size = new System.Drawing.Size(89, 20);
            this.illuminatedAreaTextBox.TabIndex = 9;
            this.illuminatedAreaTextBox.TextChanged += new System.EventHandler(this.illuminatedAreaTextBox_TextChanged);
            this.illuminatedAreaTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // illuminatedAreaLabel
            // 
            this.illuminatedAreaLabel.AutoSize = true;
            this.illuminatedAreaLabel.Location = new System.Drawing.Point(68, 32);
            this.illuminatedAreaLabel.Name = "illuminatedAreaLabel";
            this.illuminatedAreaLabel.Size = new System.Drawing.Size(108, 13);
            this.illuminatedAreaLabel.TabIndex = 8;
            this.illuminatedAreaLabel.Text = "Illuminated Area (μm):";
            // 
            // condenserModeComboBox
            // 
            this.condenserModeComboBox.FormattingEnabled = true;
            this.condenserModeComboBox.Location = new System.Drawing.Point(188, 143);
            this.condenserModeComboBox.Name = "condenserModeComboBox";
            this.condenserModeComboBox.Size = new System.Drawing.Size(89, 21);
            this.condenserModeComboBox.TabIndex = 15;
            this.condenserModeComboBox.SelectionChangeCommitted += new System.EventHandler(this.SelectCondenserMode);
            // 
            // condenserModeLabel
            // 
            this.condenserModeLabel.AutoSize = true;
            this.condenserModeLabel.Location = new System.Drawing.Point(52, 146);
            this.condenserModeLabel.Name = "condenserModeLabel";
            this.condenserModeLabel.Size = new System.Drawing.Size(124, 13);
            this.condenserModeLabel.TabIndex = 14;
            this.condenserModeLabel.Text = "Select Condenser Mode:";
            // 
            // intensityLabel
            // 
            this.intensityLabel.AutoSize = true;
            this.intensityLabel.Location = new System.Drawing.Point(127, 70);
            this.intensityLabel.Name = "intensityLabel";
            this.intensityLabel.Size = new System.Drawing.Size(49, 13);
            this.intensityLabel.TabIndex = 10;
            this.intensityLabel.Text = "Intensity:";
            // 
            // tbIntensity
            // 
            this.tbIntensity.Location = new System.Drawing.Point(188, 67);
            this.tbIntensity.Name = "tbIntensity";
            this.tbIntensity.Size = new System.Drawing.Size(89, 20);
            this.tbIntensity.TabIndex = 11;
            this.tbIntensity.TextChanged += new System.EventHandler(this.tbIntensity_TextChanged);
            this.tbIntensity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // spotSizeLabel
            // 
            this.spotSizeLabel.AutoSize = true;
            this.spotSizeLabel.Location = new System.Drawing.Point(88, 108);
            this.spotSizeLabel.Name = "spotSizeLabel";
            this.spotSizeLabel.Size = new System.Drawing.Size(88, 13);
            this.spotSizeLabel.TabIndex = 12;
            this.spotSizeLabel.Text = "Select Spot Size:";
            // 
            // spotSizeSelectorCombo
            // 
            this.spotSizeSelectorCombo.FormattingEnabled = true;
            this.spotSizeSelectorCombo.Location = new System.Drawing.Point(188, 105);
            this.spotSizeSelectorCombo.Name = "spotSizeSelectorCombo";
            this.spotSizeSelectorCombo.Size = new System.Drawing.Size(89, 21);
            this.spotSizeSelectorCombo.TabIndex = 13;
            this.spotSizeSelectorCombo.SelectionChangeCommitted += new System.EventHandler(this.SelectSpotSize);
            // 
            // selectMagnificationLabel
            // 
            this.selectMagnificationLabel.AutoSize = true;
            this.selectMagnificationLabel.Location = new System.Drawing.Point(38, 184);
            this.selectMagnificationLabel.Name = "selectMagnificationLabel";
            this.selectMagnificationLabel.Size = new System.Drawing.Size(138, 13);
            this.selectMagnificationLabel.TabIndex = 2;
            this.selectMagnificationLabel.Text = "Select Magnification (TEM):";
            // 
            // magnificationSelectorCombo
            // 
            this.magnificationSelectorCombo.FormattingEnabled = true;
            this.magnificationSelectorCombo.Location = new System.Drawing.Point(188, 180);
            this.magnificationSelectorCombo.Name = "magnificationSelectorCombo";
            this.magnificationSelectorCombo.Size = new System.Drawing.Size(89, 21);
            this.magnificationSelectorCombo.TabIndex = 3;
            this.magnificationSelectorCombo.SelectionChangeCommitted += new System.EventHandler(this.SelectMagnification);
            // 
            // focusLabel
            // 
            this.focusLabel.AutoSize = true;
            this.focusLabel.Location = new System.Drawing.Point(454, 32);
            this.focusLabel.Name = "focusLabel";
            this.focusLabel.Size = new System.Drawing.Size(71, 13);
            this.focusLabel.TabIndex = 16;
            this.focusLabel.Text = "Focus (TEM):";
            // 
            // focusTextBox
            // 
            this.focusTextBox.Location = new System.Drawing.Point(536, 29);
            this.focusTextBox.Name = "focusTextBox";
            this.focusTextBox.Size = new System.Drawing.Size(89, 20);
            this.focusTextBox.TabIndex = 17;
            this.focusTextBox.TextChanged += new System.EventHandler(this.FocusTextBoxTextChanged);
            this.focusTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // defocusLabel
            // 
            this.defocusLabel.AutoSize = true;
            this.defocusLabel.Location = new System.Drawing.Point(420, 70);
            this.defocusLabel.Name = "defocusLabel";
            this.defocusLabel.Size = new System.Drawing.Size(105, 13);
            this.defocusLabel.TabIndex = 18;
            this.defocusLabel.Text = "Defocus (TEM) (μm):";
            // 
            // defocusTextBox
            // 
            this.defocusTextBox.Location = new System.Drawing.Point(536, 67);
            this.defocusTextBox.Name = "defocusTextBox";
            this.defocusTextBox.Size = new System.Drawing.Size(89, 20);
            this.defocusTextBox.TabIndex = 19;
            this.defocusTextBox.TextChanged += new System.EventHandler(this.DefocusTextBoxTextChanged);
            this.defocusTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // intensityFocusLabel
            // 
            this.intensityFocusLabel.AutoSize = true;
            this.intensityFocusLabel.Location = new System.Drawing.Point(408, 108);
            this.intensityFocusLabel.Name = "intensityFocusLabel";
            this.intensityFocusLabel.Size = new System.Drawing.Size(117, 13);
            this.intensityFocusLabel.TabIndex = 20;
            this.intensityFocusLabel.Text = "Intensity focus (STEM):";
            // 
            // intensityFocusTextBox
            // 
            this.intensityFocusTextBox.Location = new System.Drawing.Point(536, 105);
            this.intensityFocusTextBox.Name = "intensityFocusTextBox";
            this.intensityFocusTextBox.Size = new System.Drawing.Size(89, 20);
            this.intensityFocusTextBox.TabIndex = 21;
            this.intensityFocusTextBox.TextChanged += new System.EventHandler(this.IntensityFocusTextBoxTextChanged);
            this.intensityFocusTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // objectiveFocusLabel
            // 
            this.objectiveFocusLabel.AutoSize = true;
            this.objectiveFocusLabel.Location = new System.Drawing.Point(402, 184);
            this.objectiveFocusLabel.Name = "objectiveFocusLabel";
            this.objectiveFocusLabel.Size = new System.Drawing.Size(123, 13);
            this.objectiveFocusLabel.TabIndex = 22;
            this.objectiveFocusLabel.Text = "Objective focus (STEM):";
            // 
            // objectiveFocusTextBox
            // 
            this.objectiveFocusTextBox.Location = new System.Drawing.Point(536, 181);
            this.objectiveFocusTextBox.Name = "objectiveFocusTextBox";
            this.objectiveFocusTextBox.Size = new System.Drawing.Size(89, 20);
            this.objectiveFocusTextBox.TabIndex = 23;
            this.objectiveFocusTextBox.TextChanged += new System.EventHandler(this.ObjectiveFocusTextBoxTextChanged);
            this.objectiveFocusTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // Stage
            // 
            this.Stage.Controls.Add(this.CopyStagePosBtn);
            this.Stage.Controls.Add(this.label2);
            this.Stage.Controls.Add(this.stagePosZLabel);
            this.Stage.Controls.Add(this.stagePosYLabel);
            this.Stage.Controls.Add(this.stagePosXLabel);
            this.Stage.Controls.Add(this.SetStagePosBtn);
            this.Stage.Controls.Add(this.StagePosRelativeCheckBox);
            this.Stage.Controls.Add(this.stageZLabel);
            this.Stage.Controls.Add(this.stageYLabel);
            this.Stage.Controls.Add(this.stageXLabel);
            this.Stage.Controls.Add(this.stagePosLabel);
            this.Stage.Controls.Add(this.stagePosZTextBox);
            this.Stage.Controls.Add(this.stagePosYTextBox);
            this.Stage.Controls.Add(this.stagePosXTextBox);
            this.Stage.Location = new System.Drawing.Point(4, 22);
            this.Stage.Name = "Stage";
            this.Stage.Padding = new System.Windows.Forms.Padding(3);
            this.Stage.Size = new System.Drawing.Size(718, 271);
            this.Stage.TabIndex = 1;
            this.Stage.Text = "Stage";
            this.Stage.UseVisualStyleBackColor = true;
            // 
            // CopyStagePosBtn
            // 
            this.CopyStagePosBtn.Location = new System.Drawing.Point(65, 237);
            this.CopyStagePosBtn.Name = "CopyStagePosBtn";
            this.CopyStagePosBtn.Size = new System.Drawing.Size(115, 26);
            this.CopyStagePosBtn.TabIndex = 9;
            this.CopyStagePosBtn.Text = "Copy from Current";
            this.CopyStagePosBtn.UseVisualStyleBackColor = true;
            this.CopyStagePosBtn.Click += new System.EventHandler(this.CopyStagePosBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(219, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Current Stage Positions (in microns)";
            // 
            // stagePosZLabel
            // 
            this.stagePosZLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stagePosZLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stagePosZLabel.Location = new System.Drawing.Point(233, 134);
            this.stagePosZLabel.Name = "stagePosZLabel";
            this.stagePosZLabel.Size = new System.Drawing.Size(159, 28);
            this.stagePosZLabel.TabIndex = 13;
            // 
            // stagePosYLabel
            // 
            this.stagePosYLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stagePosYLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stagePosYLabel.Location = new System.Drawing.Point(233, 95);
            this.stagePosYLabel.Name = "stagePosYLabel";
            this.stagePosYLabel.Size = new System.Drawing.Size(159, 27);
            this.stagePosYLabel.TabIndex = 12;
            // 
            // stagePosXLabel
            // 
            this.stagePosXLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stagePosXLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stagePosXLabel.Location = new System.Drawing.Point(233, 57);
            this.stagePosXLabel.Name = "stagePosXLabel";
            this.stagePosXLabel.Size = new System.Drawing.Size(159, 27);
            this.stagePosXLabel.TabIndex = 11;
            // 
            // SetStagePosBtn
            // 
            this.SetStagePosBtn.Location = new System.Drawing.Point(65, 201);
            this.SetStagePosBtn.Name = "SetStagePosBtn";
            this.SetStagePosBtn.Size = new System.Drawing.Size(115, 23);
            this.SetStagePosBtn.TabIndex = 8;
            this.SetStagePosBtn.Text = "Set Stage Position";
            this.SetStagePosBtn.UseVisualStyleBackColor = true;
            this.SetStagePosBtn.Click += new System.EventHandler(this.SetStagePosBtn_Click);
            // 
            // StagePosRelativeCheckBox
            // 
            this.StagePosRelativeCheckBox.AutoSize = true;
            this.StagePosRelativeCheckBox.Location = new System.Drawing.Point(65, 178);
            this.StagePosRelativeCheckBox.Name = "StagePosRelativeCheckBox";
            this.StagePosRelativeCheckBox.Size = new System.Drawing.Size(105, 17);
            this.StagePosRelativeCheckBox.TabIndex = 7;
            this.StagePosRelativeCheckBox.Text = "Relative Position";
            this.StagePosRelativeCheckBox.UseVisualStyleBackColor = true;
            // 
            // stageZLabel
            // 
            this.stageZLabel.AutoSize = true;
            this.stageZLabel.Location = new System.Drawing.Point(43, 146);
            this.stageZLabel.Name = "stageZLabel";
            this.stageZLabel.Size = new System.Drawing.Size(17, 13);
            this.stageZLabel.TabIndex = 5;
            this.stageZLabel.Text = "Z:";
            // 
            // stageYLabel
            // 
            this.stageYLabel.AutoSize = true;
            this.stageYLabel.Location = new System.Drawing.Point(42, 105);
            this.stageYLabel.Name = "stageYLabel";
            this.stageYLabel.Size = new System.Drawing.Size(17, 13);
            this.stageYLabel.TabIndex = 3;
            this.stageYLabel.Text = "Y:";
            // 
            // stageXLabel
            // 
            this.stageXLabel.AutoSize = true;
            this.stageXLabel.Location = new System.Drawing.Point(42, 65);
            this.stageXLabel.Name = "stageXLabel";
            this.stageXLabel.Size = new System.Drawing.Size(17, 13);
            this.stageXLabel.TabIndex = 1;
            this.stageXLabel.Text = "X:";
            // 
            // stagePosLabel
            // 
            this.stagePosLabel.AutoSize = true;
            this.stagePosLabel.Location = new System.Drawing.Point(20, 24);
            this.stagePosLabel.Name = "stagePosLabel";
            this.stagePosLabel.Size = new System.Drawing.Size(174, 13);
            this.stagePosLabel.TabIndex = 0;
            this.stagePosLabel.Text = "Specify Stage Positions (in microns)";
            // 
            // stagePosZTextBox
            // 
            this.stagePosZTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stagePosZTextBox.Location = new System.Drawing.Point(65, 141);
            this.stagePosZTextBox.Name = "stagePosZTextBox";
            this.stagePosZTextBox.Size = new System.Drawing.Size(136, 21);
            this.stagePosZTextBox.TabIndex = 6;
            this.stagePosZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // stagePosYTextBox
            // 
            this.stagePosYTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stagePosYTextBox.Location = new System.Drawing.Point(65, 102);
            this.stagePosYTextBox.Name = "stagePosYTextBox";
            this.stagePosYTextBox.Size = new System.Drawing.Size(136, 21);
            this.stagePosYTextBox.TabIndex = 4;
            this.stagePosYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // stagePosXTextBox
            // 
            this.stagePosXTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stagePosXTextBox.Location = new System.Drawing.Point(65, 62);
            this.stagePosXTextBox.Name = "stagePosXTextBox";
            this.stagePosXTextBox.Size = new System.Drawing.Size(136, 21);
            this.stagePosXTextBox.TabIndex = 2;
            this.stagePosXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // Apertures
            // 
            this.Apertures.Controls.Add(this.groupBoxApertureMechanismSettings);
            this.Apertures.Controls.Add(this.apertureMechanismLabel);
            this.Apertures.Controls.Add(this.apertureMechanismsComboBox);
            this.Apertures.Location = new System.Drawing.Point(4, 22);
            this.Apertures.Name = "Apertures";
            this.Apertures.Padding = new System.Windows.Forms.Padding(3);
            this.Apertures.Size = new System.Drawing.Size(718, 271);
            this.Apertures.TabIndex = 2;
            this.Apertures.Text = "Apertures";
            this.Apertures.UseVisualStyleBackColor = true;
            // 
            // groupBoxApertureMechanismSettings
            // 
            this.groupBoxApertureMechanismSettings.Controls.Add(this.apertureMechanismTypeValueLabel);
            this.groupBoxApertureMechanismSettings.Controls.Add(this.apertureMechanismTypeLabel);
            this.groupBoxApertureMechanismSettings.Controls.Add(this.selectedApertureLabel);
            this.groupBoxApertureMechanismSettings.Controls.Add(this.aperturesComboBox);
            this.groupBoxApertureMechanismSettings.Controls.Add(this.apertureMechanismEnabledStateCheckBox);
            this.groupBoxApertureMechanismSettings.Controls.Add(this.apertureMechanismInsertionStateCheckBox);
            this.groupBoxApertureMechanismSettings.Location = new System.Drawing.Point(70, 77);
            this.groupBoxApertureMechanismSettings.Name = "groupBoxApertureMechanismSettings";
            this.groupBoxApertureMechanismSettings.Size = new System.Drawing.Size(612, 168);
            this.groupBoxApertureMechanismSettings.TabIndex = 3;
            this.groupBoxApertureMechanismSettings.TabStop = false;
            // 
            // selectedApertureLabel
            // 
            this.selectedApertureLabel.AutoSize = true;
            this.selectedApertureLabel.Location = new System.Drawing.Point(6, 85);
            this.selectedApertureLabel.Name = "selectedApertureLabel";
            this.selectedApertureLabel.Size = new System.Drawing.Size(117, 13);
            this.selectedApertureLabel.TabIndex = 3;
            this.selectedApertureLabel.Text = "Selected aperture (μm):";
            // 
            // aperturesComboBox
            // 
            this.aperturesComboBox.DisplayMember = "Diameter";
            this.aperturesComboBox.FormattingEnabled = true;
            this.aperturesComboBox.Location = new System.Drawing.Point(150, 82);
            this.aperturesComboBox.Name = "aperturesComboBox";
            this.aperturesComboBox.Size = new System.Drawing.Size(94, 21);
            this.aperturesComboBox.TabIndex = 2;
            this.aperturesComboBox.SelectionChangeCommitted += new System.EventHandler(this.ApertureComboBoxChanged);
            // 
            // apertureMechanismEnabledStateCheckBox
            // 
            this.apertureMechanismEnabledStateCheckBox.AutoSize = true;
            this.apertureMechanismEnabledStateCheckBox.Location = new System.Drawing.Point(6, 38);
            this.apertureMechanismEnabledStateCheckBox.Name = "apertureMechanismEnabledStateCheckBox";
            this.apertureMechanismEnabledStateCheckBox.Size = new System.Drawing.Size(65, 17);
            this.apertureMechanismEnabledStateCheckBox.TabIndex = 1;
            this.apertureMechanismEnabledStateCheckBox.Text = "Enabled";
            this.apertureMechanismEnabledStateCheckBox.UseVisualStyleBackColor = true;
            this.apertureMechanismEnabledStateCheckBox.CheckStateChanged += new System.EventHandler(this.ApertureMechanismEnabledStateCheckboxChanged);
            // 
            // apertureMechanismInsertionStateCheckBox
            // 
            this.apertureMechanismInsertionStateCheckBox.AutoSize = true;
            this.apertureMechanismInsertionStateCheckBox.Location = new System.Drawing.Point(6, 61);
            this.apertureMechanismInsertionStateCheckBox.Name = "apertureMechanismInsertionStateCheckBox";
            this.apertureMechanismInsertionStateCheckBox.Size = new System.Drawing.Size(64, 17);
            this.apertureMechanismInsertionStateCheckBox.TabIndex = 0;
            this.apertureMechanismInsertionStateCheckBox.Text = "Inserted";
            this.apertureMechanismInsertionStateCheckBox.UseVisualStyleBackColor = true;
            this.apertureMechanismInsertionStateCheckBox.CheckStateChanged += new System.EventHandler(this.ApertureMechanismInsertionStateCheckboxChanged);
            // 
            // apertureMechanismLabel
            // 
            this.apertureMechanismLabel.AutoSize = true;
            this.apertureMechanismLabel.Location = new System.Drawing.Point(67, 53);
            this.apertureMechanismLabel.Name = "apertureMechanismLabel";
            this.apertureMechanismLabel.Size = new System.Drawing.Size(106, 13);
            this.apertureMechanismLabel.TabIndex = 1;
            this.apertureMechanismLabel.Text = "Aperture mechanism:";
            // 
            // apertureMechanismsComboBox
            // 
            this.apertureMechanismsComboBox.DisplayMember = "Id";
            this.apertureMechanismsComboBox.FormattingEnabled = true;
            this.apertureMechanismsComboBox.Location = new System.Drawing.Point(220, 50);
            this.apertureMechanismsComboBox.Name = "apertureMechanismsComboBox";
            this.apertureMechanismsComboBox.Size = new System.Drawing.Size(94, 21);
            this.apertureMechanismsComboBox.TabIndex = 2;
            this.apertureMechanismsComboBox.SelectionChangeCommitted += new System.EventHandler(this.SelectApertureMechanism);
            // 
            // deflectorsTabPage
            // 
            this.deflectorsTabPage.Controls.Add(this.diffractionY);
            this.deflectorsTabPage.Controls.Add(this.diffractionX);
            this.deflectorsTabPage.Controls.Add(this.diffractionLabel);
            this.deflectorsTabPage.Controls.Add(this.imageY);
            this.deflectorsTabPage.Controls.Add(this.imageX);
            this.deflectorsTabPage.Controls.Add(this.imageLabel);
            this.deflectorsTabPage.Controls.Add(this.beamY);
            this.deflectorsTabPage.Controls.Add(this.beamX);
            this.deflectorsTabPage.Controls.Add(this.beamLabel);
            this.deflectorsTabPage.Controls.Add(this.yLabel);
            this.deflectorsTabPage.Controls.Add(this.xLabel);
            this.deflectorsTabPage.Controls.Add(this.imageBeamY);
            this.deflectorsTabPage.Controls.Add(this.imageBeamX);
            this.deflectorsTabPage.Controls.Add(this.labelImageBeam);
            this.deflectorsTabPage.Location = new System.Drawing.Point(4, 25);
            this.deflectorsTabPage.Name = "deflectorsTabPage";
            this.deflectorsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.deflectorsTabPage.Size = new System.Drawing.Size(960, 337);
            this.deflectorsTabPage.TabIndex = 3;
            this.deflectorsTabPage.Text = "Deflectors";
            this.deflectorsTabPage.UseVisualStyleBackColor = true;
            // 
            // imageBeamY
            // 
            this.imageBeamY.Location = new System.Drawing.Point(232, 67);
            this.imageBeamY.Name = "imageBeamY";
            this.imageBeamY.Size = new System.Drawing.Size(100, 22);
            this.imageBeamY.TabIndex = 4;
            this.imageBeamY.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.imageBeamY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // imageBeamX
            // 
            this.imageBeamX.Location = new System.Drawing.Point(126, 67);
            this.imageBeamX.Name = "imageBeamX";
            this.imageBeamX.Size = new System.Drawing.Size(100, 22);
            this.imageBeamX.TabIndex = 3;
            this.imageBeamX.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.imageBeamX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // labelImageBeam
            // 
            this.labelImageBeam.AutoSize = true;
            this.labelImageBeam.Location = new System.Drawing.Point(48, 67);
            this.labelImageBeam.Name = "labelImageBeam";
            this.labelImageBeam.Size = new System.Drawing.Size(86, 17);
            this.labelImageBeam.TabIndex = 2;
            this.labelImageBeam.Text = "Image Beam";
            // 
            // beamStopperTabPage
            // 
            this.beamStopperTabPage.Controls.Add(this.RetractButton);
            this.beamStopperTabPage.Controls.Add(this.InsertButton);
            this.beamStopperTabPage.Controls.Add(this.beamStopperGroupBox);
            this.beamStopperTabPage.Location = new System.Drawing.Point(4, 22);
            this.beamStopperTabPage.Name = "beamStopperTabPage";
            this.beamStopperTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.beamStopperTabPage.Size = new System.Drawing.Size(718, 271);
            this.beamStopperTabPage.TabIndex = 4;
            this.beamStopperTabPage.Text = "Beam Stopper";
            this.beamStopperTabPage.UseVisualStyleBackColor = true;
            // 
            // RetractButton
            // 
            this.RetractButton.Location = new System.Drawing.Point(171, 113);
            this.RetractButton.Name = "RetractButton";
            this.RetractButton.Size = new System.Drawing.Size(75, 23);
            this.RetractButton.TabIndex = 3;
            this.RetractButton.Text = "Retract";
            this.RetractButton.UseVisualStyleBackColor = true;
            this.RetractButton.Click += new System.EventHandler(this.RetractButton_Click);
            // 
            // InsertButton
            // 
            this.InsertButton.Location = new System.Drawing.Point(60, 113);
            this.InsertButton.Name = "InsertButton";
            this.InsertButton.Size = new System.Drawing.Size(75, 23);
            this.InsertButton.TabIndex = 2;
            this.InsertButton.Text = "Insert";
            this.InsertButton.UseVisualStyleBackColor = true;
            this.InsertButton.Click += new System.EventHandler(this.InsertButton_Click);
            // 
            // beamStopperGroupBox
            // 
            this.beamStopperGroupBox.Controls.Add(this.beamStopperLabel);
            this.beamStopperGroupBox.Controls.Add(this.statusTextBox);
            this.beamStopperGroupBox.Location = new System.Drawing.Point(27, 27);
            this.beamStopperGroupBox.Name = "beamStopperGroupBox";
            this.beamStopperGroupBox.Size = new System.Drawing.Size(250, 136);
            this.beamStopperGroupBox.TabIndex = 4;
            this.beamStopperGroupBox.TabStop = false;
            // 
            // beamStopperLabel
            // 
            this.beamStopperLabel.AutoSize = true;
            this.beamStopperLabel.Location = new System.Drawing.Point(30, 30);
            this.beamStopperLabel.Name = "beamStopperLabel";
            this.beamStopperLabel.Size = new System.Drawing.Size(40, 13);
            this.beamStopperLabel.TabIndex = 0;
            this.beamStopperLabel.Text = "Status:";
            // 
            // statusTextBox
            // 
            this.statusTextBox.Location = new System.Drawing.Point(76, 27);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.Size = new System.Drawing.Size(143, 20);
            this.statusTextBox.TabIndex = 1;
            this.statusTextBox.TabStop = false;
            // 
            // Acquisition
            // 
            this.Acquisition.Controls.Add(this.cameraLabel);
            this.Acquisition.Controls.Add(this.cameraComboBox);
            this.Acquisition.Location = new System.Drawing.Point(4, 22);
            this.Acquisition.Name = "Acquisition";
            this.Acquisition.Padding = new System.Windows.Forms.Padding(3);
            this.Acquisition.Size = new System.Drawing.Size(749, 309);
            this.Acquisition.TabIndex = 0;
            this.Acquisition.Text = "Acquisition";
            this.Acquisition.UseVisualStyleBackColor = true;
            // 
            // cameraLabel
            // 
            this.cameraLabel.AutoSize = true;
            this.cameraLabel.Location = new System.Drawing.Point(65, 58);
            this.cameraLabel.Name = "cameraLabel";
            this.cameraLabel.Size = new System.Drawing.Size(79, 13);
            this.cameraLabel.TabIndex = 2;
            this.cameraLabel.Text = "Select Camera:";
            // 
            // cameraComboBox
            // 
            this.cameraComboBox.DisplayMember = "Name";
            this.cameraComboBox.FormattingEnabled = true;
            this.cameraComboBox.Location = new System.Drawing.Point(218, 55);
            this.cameraComboBox.Name = "cameraComboBox";
            this.cameraComboBox.Size = new System.Drawing.Size(94, 21);
            this.cameraComboBox.TabIndex = 3;
            this.cameraComboBox.ValueMember = "Name";
            this.cameraComboBox.SelectionChangeCommitted += new System.EventHandler(this.SelectCamera);
            // 
            // StemDetector
            // 
            this.StemDetector.Controls.Add(this.groupBoxStemDetectorSettings);
            this.StemDetector.Controls.Add(this.stemDetectorLabel);
            this.StemDetector.Controls.Add(this.stemDetectorComboBox);
            this.StemDetector.Location = new System.Drawing.Point(4, 22);
            this.StemDetector.Name = "StemDetector";
            this.StemDetector.Padding = new System.Windows.Forms.Padding(3);
            this.StemDetector.Size = new System.Drawing.Size(749, 309);
            this.StemDetector.TabIndex = 4;
            this.StemDetector.Text = "STEM detector";
            this.StemDetector.UseVisualStyleBackColor = true;
            // 
            // groupBoxStemDetectorSettings
            // 
            this.groupBoxStemDetectorSettings.Controls.Add(this.contrastLabel);
            this.groupBoxStemDetectorSettings.Controls.Add(this.contrastTextBox);
            this.groupBoxStemDetectorSettings.Controls.Add(this.brightnessLabel);
            this.groupBoxStemDetectorSettings.Controls.Add(this.brightnessTextBox);
            this.groupBoxStemDetectorSettings.Controls.Add(this.insertionStateCheckBox);
            this.groupBoxStemDetectorSettings.Location = new System.Drawing.Point(70, 77);
            this.groupBoxStemDetectorSettings.Name = "groupBoxStemDetectorSettings";
            this.groupBoxStemDetectorSettings.Size = new System.Drawing.Size(626, 195);
            this.groupBoxStemDetectorSettings.TabIndex = 5;
            this.groupBoxStemDetectorSettings.TabStop = false;
            // 
            // contrastLabel
            // 
            this.contrastLabel.AutoSize = true;
            this.contrastLabel.Location = new System.Drawing.Point(13, 32);
            this.contrastLabel.Name = "contrastLabel";
            this.contrastLabel.Size = new System.Drawing.Size(66, 13);
            this.contrastLabel.TabIndex = 3;
            this.contrastLabel.Text = "Contrast [%]:";
            // 
            // contrastTextBox
            // 
            this.contrastTextBox.Location = new System.Drawing.Point(127, 32);
            this.contrastTextBox.Name = "contrastTextBox";
            this.contrastTextBox.Size = new System.Drawing.Size(89, 20);
            this.contrastTextBox.TabIndex = 4;
            this.contrastTextBox.TextChanged += new System.EventHandler(this.ContrastTextBoxTextChanged);
            this.contrastTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // brightnessLabel
            // 
            this.brightnessLabel.AutoSize = true;
            this.brightnessLabel.Location = new System.Drawing.Point(13, 64);
            this.brightnessLabel.Name = "brightnessLabel";
            this.brightnessLabel.Size = new System.Drawing.Size(76, 13);
            this.brightnessLabel.TabIndex = 5;
            this.brightnessLabel.Text = "Brightness [%]:";
            // 
            // brightnessTextBox
            // 
            this.brightnessTextBox.Location = new System.Drawing.Point(127, 64);
            this.brightnessTextBox.Name = "brightnessTextBox";
            this.brightnessTextBox.Size = new System.Drawing.Size(89, 20);
            this.brightnessTextBox.TabIndex = 6;
            this.brightnessTextBox.TextChanged += new System.EventHandler(this.BrightnessTextBoxTextChanged);
            this.brightnessTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // insertionStateCheckBox
            // 
            this.insertionStateCheckBox.AutoSize = true;
            this.insertionStateCheckBox.Location = new System.Drawing.Point(13, 96);
            this.insertionStateCheckBox.Name = "insertionStateCheckBox";
            this.insertionStateCheckBox.Size = new System.Drawing.Size(64, 17);
            this.insertionStateCheckBox.TabIndex = 7;
            this.insertionStateCheckBox.Text = "Inserted";
            this.insertionStateCheckBox.UseVisualStyleBackColor = true;
            this.insertionStateCheckBox.CheckStateChanged += new System.EventHandler(this.InsertionStateCheckboxChanged);
            // 
            // stemDetectorLabel
            // 
            this.stemDetectorLabel.AutoSize = true;
            this.stemDetectorLabel.Location = new System.Drawing.Point(67, 53);
            this.stemDetectorLabel.Name = "stemDetectorLabel";
            this.stemDetectorLabel.Size = new System.Drawing.Size(115, 13);
            this.stemDetectorLabel.TabIndex = 1;
            this.stemDetectorLabel.Text = "Select STEM detector:";
            // 
            // stemDetectorComboBox
            // 
            this.stemDetectorComboBox.DisplayMember = "Name";
            this.stemDetectorComboBox.FormattingEnabled = true;
            this.stemDetectorComboBox.Location = new System.Drawing.Point(220, 50);
            this.stemDetectorComboBox.Name = "stemDetectorComboBox";
            this.stemDetectorComboBox.Size = new System.Drawing.Size(94, 21);
            this.stemDetectorComboBox.TabIndex = 2;
            this.stemDetectorComboBox.SelectionChangeCommitted += new System.EventHandler(this.SelectStemDetector);
            // 
            // apertureMechanismTypeLabel
            // 
            this.apertureMechanismTypeLabel.AutoSize = true;
            this.apertureMechanismTypeLabel.Location = new System.Drawing.Point(6, 19);
            this.apertureMechanismTypeLabel.Name = "apertureMechanismTypeLabel";
            this.apertureMechanismTypeLabel.Size = new System.Drawing.Size(34, 13);
            this.apertureMechanismTypeLabel.TabIndex = 4;
            this.apertureMechanismTypeLabel.Text = "Type:";
            // 
            // apertureMechanismTypeValueLabel
            // 
            this.apertureMechanismTypeValueLabel.AutoSize = true;
            this.apertureMechanismTypeValueLabel.Location = new System.Drawing.Point(150, 18);
            this.apertureMechanismTypeValueLabel.Name = "apertureMechanismTypeValueLabel";
            this.apertureMechanismTypeValueLabel.Size = new System.Drawing.Size(0, 13);
            this.apertureMechanismTypeValueLabel.TabIndex = 5;
            // 
            // xLabel
            // 
            this.xLabel.AutoSize = true;
            this.xLabel.Location = new System.Drawing.Point(164, 44);
            this.xLabel.Name = "xLabel";
            this.xLabel.Size = new System.Drawing.Size(17, 17);
            this.xLabel.TabIndex = 0;
            this.xLabel.Text = "X";
            // 
            // yLabel
            // 
            this.yLabel.AutoSize = true;
            this.yLabel.Location = new System.Drawing.Point(270, 44);
            this.yLabel.Name = "yLabel";
            this.yLabel.Size = new System.Drawing.Size(17, 17);
            this.yLabel.TabIndex = 1;
            this.yLabel.Text = "Y";
            // 
            // beamLabel
            // 
            this.beamLabel.AutoSize = true;
            this.beamLabel.Location = new System.Drawing.Point(76, 95);
            this.beamLabel.Name = "beamLabel";
            this.beamLabel.Size = new System.Drawing.Size(44, 17);
            this.beamLabel.TabIndex = 5;
            this.beamLabel.Text = "Beam";
            // 
            // beamX
            // 
            this.beamX.Location = new System.Drawing.Point(126, 95);
            this.beamX.Name = "beamX";
            this.beamX.Size = new System.Drawing.Size(100, 22);
            this.beamX.TabIndex = 6;
            this.beamX.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.beamX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // beamY
            // 
            this.beamY.Location = new System.Drawing.Point(232, 95);
            this.beamY.Name = "beamY";
            this.beamY.Size = new System.Drawing.Size(100, 22);
            this.beamY.TabIndex = 7;
            this.beamY.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.beamY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // imageLabel
            // 
            this.imageLabel.AutoSize = true;
            this.imageLabel.Location = new System.Drawing.Point(74, 123);
            this.imageLabel.Name = "imageLabel";
            this.imageLabel.Size = new System.Drawing.Size(46, 17);
            this.imageLabel.TabIndex = 8;
            this.imageLabel.Text = "Image";
            // 
            // imageX
            // 
            this.imageX.Location = new System.Drawing.Point(126, 123);
            this.imageX.Name = "imageX";
            this.imageX.Size = new System.Drawing.Size(100, 22);
            this.imageX.TabIndex = 9;
            this.imageX.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.imageX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // imageY
            // 
            this.imageY.Location = new System.Drawing.Point(232, 123);
            this.imageY.Name = "imageY";
            this.imageY.Size = new System.Drawing.Size(100, 22);
            this.imageY.TabIndex = 10;
            this.imageY.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.imageY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // diffractionLabel
            // 
            this.diffractionLabel.AutoSize = true;
            this.diffractionLabel.Location = new System.Drawing.Point(58, 151);
            this.diffractionLabel.Name = "diffractionLabel";
            this.diffractionLabel.Size = new System.Drawing.Size(72, 17);
            this.diffractionLabel.TabIndex = 11;
            this.diffractionLabel.Text = "Diffraction";
            // 
            // diffractionX
            // 
            this.diffractionX.Location = new System.Drawing.Point(126, 151);
            this.diffractionX.Name = "diffractionX";
            this.diffractionX.Size = new System.Drawing.Size(100, 22);
            this.diffractionX.TabIndex = 12;
            this.diffractionX.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.diffractionX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // diffractionY
            // 
            this.diffractionY.Location = new System.Drawing.Point(232, 151);
            this.diffractionY.Name = "diffractionY";
            this.diffractionY.Size = new System.Drawing.Size(100, 22);
            this.diffractionY.TabIndex = 13;
            this.diffractionY.TextChanged += new System.EventHandler(this.OnDeflectorTextChanged);
            this.diffractionY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressNumeric);
            // 
            // InstrumentSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 411);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnHideWIndow);
            this.Name = "InstrumentSettingsForm";
            this.Text = "Instrument Settings";
            vacuumTabPage.ResumeLayout(false);
            this.valvesStateGroupBox.ResumeLayout(false);
            this.valvesStateGroupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.Configuration.ResumeLayout(false);
            this.Configuration.PerformLayout();
            this.Column.ResumeLayout(false);
            this.tabControlColumn.ResumeLayout(false);
            this.ColumnGeneral.ResumeLayout(false);
            this.ColumnGeneral.PerformLayout();
            this.Source.ResumeLayout(false);
            this.Source.PerformLayout();
            this.Optics.ResumeLayout(false);
            this.Optics.PerformLayout();
            this.Stage.ResumeLayout(false);
            this.Stage.PerformLayout();
            this.Apertures.ResumeLayout(false);
            this.Apertures.PerformLayout();
            this.groupBoxApertureMechanismSettings.ResumeLayout(false);
            this.groupBoxApertureMechanismSettings.PerformLayout();
            this.deflectorsTabPage.ResumeLayout(false);
            this.deflectorsTabPage.PerformLayout();
            this.beamStopperTabPage.ResumeLayout(false);
            this.beamStopperGroupBox.ResumeLayout(false);
            this.beamStopperGroupBox.PerformLayout();
            this.Acquisition.ResumeLayout(false);
            this.Acquisition.PerformLayout();
            this.StemDetector.ResumeLayout(false);
            this.StemDetector.PerformLayout();
            this.groupBoxStemDetectorSettings.ResumeLayout(false);
            this.groupBoxStemDetectorSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Created in the constructor rather than in InitializeComponent; it owns the NotifyIcon
        /// and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnHideWIndow;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage Configuration;
        private System.Windows.Forms.TabPage Column;
        private System.Windows.Forms.TabPage Source;
        private System.Windows.Forms.TabPage Optics;
        private System.Windows.Forms.TabPage Acquisition;
        private System.Windows.Forms.TabPage Stage;
        private System.Windows.Forms.TabPage Apertures;
        private System.Windows.Forms.TabPage StemDetector;
        private System.Windows.Forms.CheckBox checkBoxIsRecoveringFromFlashover;
        /// <summary>
        /// Holds ComboMagnificationItem entries, matched against raw doubles through their Equals
        /// override.
        /// </summary>
        private System.Windows.Forms.ComboBox magnificationSelectorCombo;
        private System.Windows.Forms.Label selectMagnificationLabel;
        private System.Windows.Forms.TextBox stagePosZTextBox;
        private System.Windows.Forms.TextBox stagePosYTextBox;
        private System.Windows.Forms.TextBox stagePosXTextBox;
        private System.Windows.Forms.Label stageYLabel;
        private System.Windows.Forms.Label stageXLabel;
        private System.Windows.Forms.Label stagePosLabel;
        private System.Windows.Forms.Label stageZLabel;
        private System.Windows.Forms.CheckBox StagePosRelativeCheckBox;
        private System.Windows.Forms.Button SetStagePosBtn;
        private System.Windows.Forms.Label stagePosYLabel;
        private System.Windows.Forms.Label stagePosXLabel;
        private System.Windows.Forms.Label stagePosZLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button CopyStagePosBtn;
        private System.Windows.Forms.Label spotSizeLabel;
        /// <summary>
        /// Holds boxed ints added by AddSpotSizeIndicesToCombo.
        /// </summary>
        private System.Windows.Forms.ComboBox spotSizeSelectorCombo;
        private System.Windows.Forms.Label intensityLabel;
        private System.Windows.Forms.TextBox tbIntensity;
        /// <summary>
        /// Its RadioButton children are the only valve controls; their Tags carry ValveState names.
        /// </summary>
        private System.Windows.Forms.GroupBox valvesStateGroupBox;
        private System.Windows.Forms.Label stemDetectorLabel;
        /// <summary>
        /// Its SelectedValue is the source of truth for the STEM detector handlers.
        /// </summary>
        private System.Windows.Forms.ComboBox stemDetectorComboBox;
        private System.Windows.Forms.Label contrastLabel;
        private System.Windows.Forms.TextBox contrastTextBox;
        private System.Windows.Forms.Label brightnessLabel;
        private System.Windows.Forms.TextBox brightnessTextBox;
        private System.Windows.Forms.GroupBox groupBoxStemDetectorSettings;
        private System.Windows.Forms.CheckBox insertionStateCheckBox;
        private System.Windows.Forms.CheckBox checkBoxStemModeAvailable;
        private System.Windows.Forms.ComboBox condenserModeComboBox;
        private System.Windows.Forms.Label condenserModeLabel;
        private System.Windows.Forms.TextBox illuminatedAreaTextBox;
        private System.Windows.Forms.Label illuminatedAreaLabel;
        private System.Windows.Forms.TextBox scanRotationTextBox;
        private System.Windows.Forms.Label scanRotationLabel;
        private System.Windows.Forms.TabControl tabControlColumn;
        private System.Windows.Forms.TabPage ColumnGeneral;
        private System.Windows.Forms.Label fullScanFieldOfViewLabel;
        private System.Windows.Forms.TextBox fullScanFieldOfViewTextBox;
        private System.Windows.Forms.Label instrumentModeLabel;
        private System.Windows.Forms.ComboBox instrumentModeCombo;
        private System.Windows.Forms.Label cameraLabel;
        /// <summary>
        /// Bound to detectors with Name as both display and value member.
        /// </summary>
        private System.Windows.Forms.ComboBox cameraComboBox;
        private System.Windows.Forms.TextBox focusTextBox;
        private System.Windows.Forms.Label focusLabel;
        private System.Windows.Forms.TextBox objectiveFocusTextBox;
        private System.Windows.Forms.Label objectiveFocusLabel;
        private System.Windows.Forms.TextBox intensityFocusTextBox;
        private System.Windows.Forms.Label intensityFocusLabel;
        private System.Windows.Forms.TextBox defocusTextBox;
        private System.Windows.Forms.Label defocusLabel;
        private System.Windows.Forms.Label objectiveDefocusLabel;
        private System.Windows.Forms.TextBox objectiveDefocusTextBox;
        private System.Windows.Forms.Label intensityDefocusLabel;
        private System.Windows.Forms.TextBox intensityDefocusTextBox;
        private System.Windows.Forms.ComboBox magnificationSeriesComboBox;
        private System.Windows.Forms.Label magnificationSeriesLabel;
        private System.Windows.Forms.Label apertureMechanismLabel;
        /// <summary>
        /// Its SelectedValue supplies the mechanism for the Enabled and Inserted checkbox handlers.
        /// </summary>
        private System.Windows.Forms.ComboBox apertureMechanismsComboBox;
        private System.Windows.Forms.GroupBox groupBoxApertureMechanismSettings;
        /// <summary>
        /// Its CheckStateChanged handler is detached whenever code sets Checked, except when the
        /// Send in UpdateApertureMechanismInsertionState re-checks it.
        /// </summary>
        private System.Windows.Forms.CheckBox apertureMechanismInsertionStateCheckBox;
        /// <summary>
        /// Its handler is detached around every Checked assignment, so only user clicks call Enable
        /// or Disable.
        /// </summary>
        private System.Windows.Forms.CheckBox apertureMechanismEnabledStateCheckBox;
        private System.Windows.Forms.Label selectedApertureLabel;
        /// <summary>
        /// Displays apertures by Diameter and is rebound each time SelectApertureMechanism runs.
        /// </summary>
        private System.Windows.Forms.ComboBox aperturesComboBox;
        private System.Windows.Forms.Label apertureMechanismTypeLabel;
        private System.Windows.Forms.Label apertureMechanismTypeValueLabel;
        private System.Windows.Forms.TabPage deflectorsTabPage;
        private System.Windows.Forms.TextBox imageBeamY;
        private System.Windows.Forms.TextBox imageBeamX;
        private System.Windows.Forms.Label labelImageBeam;
        private System.Windows.Forms.TextBox diffractionY;
        private System.Windows.Forms.TextBox diffractionX;
        private System.Windows.Forms.Label diffractionLabel;
        private System.Windows.Forms.TextBox imageY;
        private System.Windows.Forms.TextBox imageX;
        private System.Windows.Forms.Label imageLabel;
        private System.Windows.Forms.TextBox beamY;
        private System.Windows.Forms.TextBox beamX;
        private System.Windows.Forms.Label beamLabel;
        private System.Windows.Forms.Label yLabel;
        private System.Windows.Forms.Label xLabel;
        private System.Windows.Forms.TabPage beamStopperTabPage;
        private System.Windows.Forms.Button RetractButton;
        private System.Windows.Forms.Button InsertButton;
        /// <summary>
        /// Read-only; RefreshBeamStopperStatus writes the beam stopper state here on every timer
        /// tick.
        /// </summary>
        private System.Windows.Forms.TextBox statusTextBox;
        private System.Windows.Forms.Label beamStopperLabel;
        private System.Windows.Forms.GroupBox beamStopperGroupBox;
    }
}
