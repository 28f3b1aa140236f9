/*
 * Builds a tree that reports, for every fixed high-voltage value the source offers, which
 * calibrations exist for each imaging mode, camera and optical/probe setting. OnExecute clears the
 * tree, refreshes the calibration service and, per voltage, runs the TEM builder twice (for the
 * Iom and Eftem lens series) and the STEM builder once. Each builder sets fields on one shared
 * MicroscopeImagingContext and then calls check helpers, which query sub-services of the
 * calibration service and return a label/status pair or a subtree. Because the context is shared
 * and mutated in place, each check sees whatever the previous steps left in it, including
 * magnification indices set inside helper loops, so the call order matters. CheckExecutionStatus
 * is called between the major steps.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Calibrations.BusinessLogic.Tasks
{
    public class CalibrationOverviewTask : ControllableCompositeTask, ICalibrationOverviewTask
    {
        /// <summary>
        /// Unknown is never produced by the shown code; NotApplicable marks checks that do not
        /// apply to the current optical or probe mode.
        /// </summary>
        public enum CalibrationStatus
        {
            Unknown, NotCalibrated, Calibrated, NotApplicable
        }

        /// <summary>
        /// Holds the per-node results as a map from a display label (which may carry a date or
        /// certification suffix) to that check's status.
        /// </summary>
        public class CalibrationDataStatus
        {
            public CalibrationDataStatus()
            {
                Calibrations = new Dictionary<string, CalibrationStatus>();
            }
            public Dictionary<string, CalibrationStatus> Calibrations { get; set; }
            /// <summary>
            /// The result is NotCalibrated as soon as any entry is NotCalibrated, otherwise
            /// Calibrated if any entry is Calibrated, otherwise NotApplicable. Example: {Beam
            /// Shift: Calibrated, Focus: NotApplicable} gives Calibrated, and adding {Radius:
            /// NotCalibrated} gives NotCalibrated. An empty map or one holding only Unknown and
            /// NotApplicable gives NotApplicable.
            /// </summary>
            public CalibrationStatus GetOverallCalibrationStatus()
            {
                CalibrationStatus overallStatus = CalibrationStatus.NotApplicable;
                foreach (KeyValuePair<string, CalibrationStatus> pair in Calibrations)
                {
                    if (pair.Value == CalibrationStatus.NotCalibrated)
                        return CalibrationStatus.NotCalibrated;
                    else if (pair.Value == CalibrationStatus.Calibrated)
                        overallStatus = CalibrationStatus.Calibrated;
                }

                return overallStatus;
            }
        }

        /// <summary>
        /// Delegates with null, so the other constructor supplies a default CalibrationService.
        /// </summary>
        public CalibrationOverviewTask()
            : this(null)
        {

        }

        /// <summary>
        /// A null service is replaced by a new CalibrationService, so calibrationService is never
        /// null after construction.
        /// </summary>
        public CalibrationOverviewTask(ICalibrationService calService)
        {
            ICalibrationService cs = calService;
            if (calService == null)
                cs = new CalibrationService();
            calibrationService = cs;
            // The tree instance is created once and exposed through a getter-only property;
            // callers keep the same object across runs and OnExecute refills it.
            CalibrationDataStatusOverview = new TreeNode<string, CalibrationDataStatus>();
        }


        #region <----   Implementation of ICalibrationOverview  ---->

        public TreeNode<string, CalibrationDataStatus> CalibrationDataStatusOverview { get; }

        protected override void OnExecute()
        {
            // Cleared first so that a second execution replaces the previous results instead of
            // appending another set of voltage nodes.
            CalibrationDataStatusOverview.Clear();

            // Refreshed before any query so that all checks in this run read the service's current
            // data.
            calibrationService.Refresh();

            //get all possible high voltage values
            double[] hvValues = OmpFactory.Instrument.Column.Source.GetHighVoltageFixedValues();
            // The same context object is reused for every check below; Lorentz mode is switched
            // off once and no later step turns it back on.
            MicroscopeImagingContext context = MicroscopeImagingContext.GetCurrentContext(false);
            context.LorentzMode = false;

            foreach (double hv in hvValues)
            {
                // The cast truncates any fractional part. The label below divides by 1000, so a
                // value of 300000 gives HighTension 300000 and the label "High Voltage = 300KV";
                // the number format of the label follows the current culture.
                context.HighTension = (int)hv;
                TreeNode<string, CalibrationDataStatus> hvNode = new TreeNode<string, CalibrationDataStatus>();

                // TEM and EFTEM use the same builder and differ only in the lens series set here,
                // so their subtrees have the same shape.
                context.LensSeries = MagnificationSeries.Iom;
                hvNode.Add("TEM", CheckTemCalibrationDataStatus(context));
                CheckExecutionStatus();

                context.LensSeries = MagnificationSeries.Eftem;
                hvNode.Add("EFTEM", CheckTemCalibrationDataStatus(context));
                CheckExecutionStatus();

                // The series is set back to Iom after the EFTEM pass, so the STEM check does not
                // run under the Eftem series left by the previous step.
                context.LensSeries = MagnificationSeries.Iom;
                hvNode.Add("STEM", CheckStemCalibrationDataStatus(context));
                CheckExecutionStatus();

                CalibrationDataStatusOverview.Add("High Voltage = " + (hv / 1000.0).ToString() + "KV", hvNode);
            }
        }


        #endregion


        #region <----   Implementation details  ---->

        /// <summary>
        /// Set once in the constructor and used by every check helper for all calibration queries.
        /// </summary>
        readonly ICalibrationService calibrationService;



        /// <summary>
        /// Sets STEM mode with the fixed camera name "STEM" and imaging projection, then fills one
        /// child per optical/probe combination (LM, µP, nP). Each child's Value holds exactly two
        /// entries, magnification and focus. Their labels start with different text, so
        /// Dictionary.Add does not hit a duplicate key.
        /// </summary>
        TreeNode<string, CalibrationDataStatus> CheckStemCalibrationDataStatus(MicroscopeImagingContext context)
        {
            TreeNode<string, CalibrationDataStatus> cameraNode = new TreeNode<string, CalibrationDataStatus>();
            CheckExecutionStatus();

            context.InstrumentMode = InstrumentMode.Stem;
            context.CameraName = "STEM";
            context.ProjectorMode = ProjectionMode.Imaging;

            //LM
            TreeNode<string, CalibrationDataStatus> opticalModeNode1 = new TreeNode<string, CalibrationDataStatus>();
            // LM in STEM is LowAngleDiffraction with Nanoprobe, the one low-angle combination the
            // STEM helpers treat as applicable.
            context.OpticalMode = OpticalMode.LowAngleDiffraction;
            context.ProbeMode = ProbeMode.Nanoprobe;
            Dictionary<string, CalibrationStatus> calDict1 = new Dictionary<string, CalibrationStatus>();

            var magPair = CheckStemMagnificationCalibration(context);
            calDict1.Add(magPair.Key, magPair.Value);

            var focusPair = CheckStemFocusCalibration(context);
            calDict1.Add(focusPair.Key, focusPair.Value);

            opticalModeNode1.Value = new CalibrationDataStatus() { Calibrations = calDict1 };
            cameraNode.Add("LM", opticalModeNode1);
            CheckExecutionStatus();

            //uP
            TreeNode<string, CalibrationDataStatus> opticalModeNode2 = new TreeNode<string, CalibrationDataStatus>();
            // µP uses Diffraction with Microprobe; the helpers accept it through their Diffraction
            // branch, which does not look at the probe mode.
            context.OpticalMode = OpticalMode.Diffraction;
            context.ProbeMode = ProbeMode.Microprobe;
            Dictionary<string, CalibrationStatus> calDict2 = new Dictionary<string, CalibrationStatus>();

            var magPair2 = CheckStemMagnificationCalibration(context);
            calDict2.Add(magPair2.Key, magPair2.Value);

            var focusPair2 = CheckStemFocusCalibration(context);
            calDict2.Add(focusPair2.Key, focusPair2.Value);

            opticalModeNode2.Value = new CalibrationDataStatus() { Calibrations = calDict2 };
            cameraNode.Add("µP", opticalModeNode2);
            CheckExecutionStatus();

            // nP
            TreeNode<string, CalibrationDataStatus> opticalModeNode3 = new TreeNode<string, CalibrationDataStatus>();
            // nP differs from µP only in the probe mode, so both nodes are checked against the
            // same optical mode.
            context.OpticalMode = OpticalMode.Diffraction;
            context.ProbeMode = ProbeMode.Nanoprobe;
            Dictionary<string, CalibrationStatus> calDict3 = new Dictionary<string, CalibrationStatus>();

            var magPair3 = CheckStemMagnificationCalibration(context);
            calDict3.Add(magPair3.Key, magPair3.Value);

            var focusPair3 = CheckStemFocusCalibration(context);
            calDict3.Add(focusPair3.Key, focusPair3.Value);

            opticalModeNode3.Value = new CalibrationDataStatus() { Calibrations = calDict3 };
            cameraNode.Add("nP", opticalModeNode3);

            return cameraNode;
        }

        /// <summary>
        /// Sets TEM mode and, for each camera except FluCam, adds a node with four children: LM, HM
        /// µP, HM nP and Diffraction SA. Each child holds the basic calibrations as a subtree under
        /// a descriptive key, and the first three also get a Value of four label/status pairs.
        /// FluCam is added once after the loop with a reduced set. The child passed under the
        /// calibration-name key is null when the basic check finds no matching magnifications.
        /// </summary>
        TreeNode<string, CalibrationDataStatus> CheckTemCalibrationDataStatus(MicroscopeImagingContext context)
        {
            TreeNode<string, CalibrationDataStatus> cameraNode = new TreeNode<string, CalibrationDataStatus>();
            string calName = "Magnification, ImageShift, StageShift calibrations";

            context.InstrumentMode = InstrumentMode.Tem;

            // Detectors = All cameras and FluCam
            IDetectors detectors = OmpFactory.Instrument.Detectors;
            foreach (ICameraDetector camera in detectors.Cameras)
            {
                // The comparison lowercases the camera name, so any capitalisation of that name is
                // skipped here.
                if (camera.Name.ToLower() == "flucam") // handle FluCam below
                    continue;

                TreeNode<string, CalibrationDataStatus> opticalModeNode0 = new TreeNode<string, CalibrationDataStatus>();
                CheckExecutionStatus();

                // The camera name is part of the context, so every lookup below is made for this
                // camera.
                context.CameraName = camera.Name;

                //LM
                context.OpticalMode = OpticalMode.LowMag;
                context.OpticalSubMode = OpticalSubMode.LowMag;
                context.ProbeMode = ProbeMode.Microprobe;
                TreeNode<string, CalibrationDataStatus> opticalSubModeNode1 = new TreeNode<string, CalibrationDataStatus>();
                // Must run before the beam shift and radius checks: it sets MagnificationIndex and
                // CameraLengthIndex in the shared context, and those checks then start from the
                // indices it leaves behind.
                opticalSubModeNode1.Add(calName, CheckTemBasicCalibrations(context));
                Dictionary<string, CalibrationStatus> calDict1 = new Dictionary<string, CalibrationStatus>();

                var surveyMagPair1 = CheckTemBeamShiftCalibrations(context);
                calDict1.Add(surveyMagPair1.Key, surveyMagPair1.Value);

                var radiusPair1 = CheckTemBeamRadiusCalibrations(context);
                calDict1.Add(radiusPair1.Key, radiusPair1.Value);

                var focusPair1 = CheckTemFocusCalibrations(context);
                calDict1.Add(focusPair1.Key, focusPair1.Value);

                var eucentricPair1 = CheckTemEucentricCalibrations(context);
                calDict1.Add(eucentricPair1.Key, eucentricPair1.Value);

                opticalSubModeNode1.Value = new CalibrationDataStatus() { Calibrations = calDict1 };
                opticalModeNode0.Add("LM", opticalSubModeNode1);

                //HM Image
                CheckExecutionStatus();
                // HM µP is Mag1 with Microprobe, one of the settings in which the focus and
                // eucentric checks actually query the autofocus service.
                context.OpticalMode = OpticalMode.Mag1;
                context.OpticalSubMode = OpticalSubMode.Image;
                context.ProbeMode = ProbeMode.Microprobe;
                TreeNode<string, CalibrationDataStatus> opticalSubModeNode2 = new TreeNode<string, CalibrationDataStatus>();
                opticalSubModeNode2.Add(calName, CheckTemBasicCalibrations(context));
                Dictionary<string, CalibrationStatus> calDict2 = new Dictionary<string, CalibrationStatus>();

                var surveyMagPair2 = CheckTemBeamShiftCalibrations(context);
                calDict2.Add(surveyMagPair2.Key, surveyMagPair2.Value);

                var radiusPair2 = CheckTemBeamRadiusCalibrations(context);
                calDict2.Add(radiusPair2.Key, radiusPair2.Value);

                var focusPair2 = CheckTemFocusCalibrations(context);
                calDict2.Add(focusPair2.Key, focusPair2.Value);

                var eucentricPair2 = CheckTemEucentricCalibrations(context);
                calDict2.Add(eucentricPair2.Key, eucentricPair2.Value);

                opticalSubModeNode2.Value = new CalibrationDataStatus() { Calibrations = calDict2 };
                opticalModeNode0.Add("HM µP", opticalSubModeNode2);

                //HM nP
                CheckExecutionStatus();
                // Same optical settings as HM µP, with Nanoprobe, so each probe mode is reported
                // separately.
                context.OpticalMode = OpticalMode.Mag1;
                context.OpticalSubMode = OpticalSubMode.Image;
                context.ProbeMode = ProbeMode.Nanoprobe;
                TreeNode<string, CalibrationDataStatus> opticalSubModeNode3 = new TreeNode<string, CalibrationDataStatus>();
                opticalSubModeNode3.Add(calName, CheckTemBasicCalibrations(context));
                Dictionary<string, CalibrationStatus> calDict3 = new Dictionary<string, CalibrationStatus>();

                var surveyMagPair3 = CheckTemBeamShiftCalibrations(context);
                calDict3.Add(surveyMagPair3.Key, surveyMagPair3.Value);

                var radiusPair3 = CheckTemBeamRadiusCalibrations(context);
                calDict3.Add(radiusPair3.Key, radiusPair3.Value);

                var focusPair3 = CheckTemFocusCalibrations(context);
                calDict3.Add(focusPair3.Key, focusPair3.Value);

                var eucentricPair3 = CheckTemEucentricCalibrations(context);
                calDict3.Add(eucentricPair3.Key, eucentricPair3.Value);

                opticalSubModeNode3.Value = new CalibrationDataStatus() { Calibrations = calDict3 };
                opticalModeNode0.Add("HM nP", opticalSubModeNode3);

                //Diffraction
                CheckExecutionStatus();
                // Diffraction gets only the basic check, whose loop also sets CameraLengthIndex.
                // No Value is assigned to this node, so it carries no overall status of its own.
                context.OpticalMode = OpticalMode.Diffraction;
                context.OpticalSubMode = OpticalSubMode.Image;
                context.ProbeMode = ProbeMode.Microprobe;
                TreeNode<string, CalibrationDataStatus> opticalSubModeNode4 = new TreeNode<string, CalibrationDataStatus>();
                opticalSubModeNode4.Add("Camera Length, Diffraction Shift, Stage Tilt calibrations", CheckTemBasicCalibrations(context));
                opticalModeNode0.Add("Diffraction SA", opticalSubModeNode4);

                cameraNode.Add(context.CameraName, opticalModeNode0);
            }

            // For Flucam
            CheckExecutionStatus();
            // The optical settings are set explicitly here, so the FluCam check does not depend on
            // the Diffraction settings left by the last loop iteration.
            context.CameraName = "Flucam";
            context.OpticalMode = OpticalMode.Mag1;
            context.OpticalSubMode = OpticalSubMode.Image;
            context.ProbeMode = ProbeMode.Microprobe;
            TreeNode<string, CalibrationDataStatus> fluCamNode = new TreeNode<string, CalibrationDataStatus>();
            fluCamNode.Add("Magnification, ImageShift, StageShift calibrations", CheckTemBasicCalibrations(context));
            Dictionary<string, CalibrationStatus> calDict4 = new Dictionary<string, CalibrationStatus>();

            var surveyMagPair4 = CheckTemBeamShiftCalibrations(context);
            calDict4.Add(surveyMagPair4.Key, surveyMagPair4.Value);
            fluCamNode.Value = new CalibrationDataStatus() { Calibrations = calDict4 };
            cameraNode.Add(context.CameraName, fluCamNode);

            return cameraNode;

        }

        /// <summary>
        /// Returns null when the service lists no calibrated magnifications for the context, or
        /// when none of them has an optical mode equal to the context's. Otherwise it returns a
        /// leaf node whose Value maps one descriptive label per matching entry to that entry's
        /// calibration status. It throws unless the context is in TEM mode.
        /// </summary>
        private TreeNode<string, CalibrationDataStatus> CheckTemBasicCalibrations(MicroscopeImagingContext context)
        {
            if (context.InstrumentMode != InstrumentMode.Tem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be TEM");

            List<CalibratedMagnification> calMags = calibrationService.CameraCalibration.GetCalibratedMagnifications(context);
            if (calMags.Count == 0)
                return null;

            Dictionary<string, CalibrationStatus> cals = new Dictionary<string, CalibrationStatus>();
            foreach (CalibratedMagnification calMag in calMags)
            {
                if (!calMag.OpticalMode.HasValue)
                    continue;
                if (calMag.OpticalMode.Value != context.OpticalMode)
                    continue;

                // Both indices are set to the entry's index so the same routine serves imaging
                // magnifications and diffraction camera lengths. They stay set after the method
                // returns.
                context.MagnificationIndex = calMag.Index;
                context.CameraLengthIndex = calMag.Index;

                // Example label: an entry with index 5, nominal 1000 and calibrated 1012 that is
                // certified yields "Index = 5; Nominal = 1000; Calibrated = 1012; Certified",
                // followed by the date suffix when a calibration time is present.
                string txt = "Index = " + calMag.Index.ToString()
                    + "; Nominal = " + calMag.NominalValue.ToString()
                    + "; Calibrated = " + calMag.CalibratedValue.ToString();

                if (calMag.Certified.HasValue)
                    if (calMag.Certified.Value == true)
                        txt = txt + "; Certified";

                // The date is written as day, abbreviated month name, four-digit year and 24-hour
                // time; the month name follows the current culture.
                if (calMag.CalibrationTime.HasValue)
                    txt = txt + "; Date = " + ((DateTime)calMag.CalibrationTime.Value).ToString("dd MMM yyyy, HH:mm:ss");

                // IsCalibrated is asked after the indices are set, so the status belongs to this
                // entry's index.
                cals.Add(txt, ToCalibrationStatus(calibrationService.BasicCalibration.IsCalibrated(context)));
            }

            if (cals.Count == 0)
                return null;

            CalibrationDataStatus data = new CalibrationDataStatus() { Calibrations = cals };
            TreeNode<string, CalibrationDataStatus> node = new TreeNode<string, CalibrationDataStatus>();
            node.Value = data;
            return node;
        }

        /// <summary>
        /// Maps the service's boolean to the enum; it never yields Unknown or NotApplicable.
        /// </summary>
        private CalibrationStatus ToCalibrationStatus(bool isCalibrated)
        {
            if (!isCalibrated)
                return CalibrationStatus.NotCalibrated;
            return CalibrationStatus.Calibrated;
        }

        /// <summary>
        /// Reports Calibrated when any magnification matching the context's optical mode is
        /// calibrated in the BeamShift coordinate system, stopping at the first one found. An empty
        /// list, or no matching calibrated entry, gives NotCalibrated. It throws unless the mode is
        /// TEM.
        /// </summary>
        KeyValuePair<string, CalibrationStatus> CheckTemBeamShiftCalibrations(MicroscopeImagingContext context)
        {
            string name = "Beam Shift calibrations";
            bool isCalibrated = false;
            if (context.InstrumentMode != InstrumentMode.Tem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be TEM");

            List<CalibratedMagnification> calMags = calibrationService.CameraCalibration.GetCalibratedMagnifications(context);
            if (calMags.Count == 0)
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotCalibrated);

            foreach (CalibratedMagnification calMag in calMags)
            {
                if (!calMag.OpticalMode.HasValue)
                    continue;
                if (calMag.OpticalMode.Value != context.OpticalMode)
                    continue;

                // Each matching entry's index is written to the shared context before the query,
                // so after the loop the context holds the index at which the scan stopped.
                context.MagnificationIndex = calMag.Index;

                if (calibrationService.BasicCalibration.IsCalibrated(context, CoordinateSystem.BeamShift))
                {
                    isCalibrated = true;
                    break;
                }
            }

            if (isCalibrated)
            {
                // The date is read while the context still holds the index of the first calibrated
                // entry, so it belongs to that entry.
                DateTime time = calibrationService.BasicCalibration.GetCalibrationDate(context, CoordinateSystem.BeamShift);
                // Dates not later than the fixed cutoff in the comparison are left out of the
                // label; the status is still Calibrated.
                if (time > new DateTime(2000, 1, 1))
                    name = name + "; Date = " + time.ToString("dd MMM yyyy, HH:mm:ss");

                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.Calibrated);
            }
            else
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotCalibrated);
        }

        /// <summary>
        /// Applies only in Mag1 and returns NotApplicable in any other optical mode. Otherwise it
        /// checks the PureFocus autofocus calibration for the current context and appends its date
        /// when it is later than the cutoff. It throws unless the mode is TEM.
        /// </summary>
        KeyValuePair<string, CalibrationStatus> CheckTemFocusCalibrations(MicroscopeImagingContext context)
        {
            string name = "Focus calibration";
            if (context.InstrumentMode != InstrumentMode.Tem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be TEM");

            if (context.OpticalMode != OpticalMode.Mag1)
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotApplicable);

            if (!calibrationService.AutofocusCalibration.IsCalibrated(context, AutoFocusCalibrationType.PureFocus))
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotCalibrated);

            DateTime time = calibrationService.AutofocusCalibration.GetCalibrationDate(context, AutoFocusCalibrationType.PureFocus);
            if (time > new DateTime(2000, 1, 1))
                name = name + "; Date = " + time.ToString("dd MMM yyyy, HH:mm:ss");

            return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.Calibrated);
        }

        /// <summary>
        /// Mirrors the focus check but queries the EucentricCorrection autofocus type. It also
        /// returns NotApplicable outside Mag1 and throws unless the mode is TEM.
        /// </summary>
        KeyValuePair<string, CalibrationStatus> CheckTemEucentricCalibrations(MicroscopeImagingContext context)
        {
            string name = "Eucentric Correction calibration";
            if (context.InstrumentMode != InstrumentMode.Tem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be TEM");

            if (context.OpticalMode != OpticalMode.Mag1)
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotApplicable);

            if (!calibrationService.AutofocusCalibration.IsCalibrated(context, AutoFocusCalibrationType.EucentricCorrection))
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotCalibrated);

            DateTime time = calibrationService.AutofocusCalibration.GetCalibrationDate(context, AutoFocusCalibrationType.EucentricCorrection);
            if (time > new DateTime(2000, 1, 1))
                name = name + "; Date = " + time.ToString("dd MMM yyyy, HH:mm:ss");

            return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.Calibrated);
        }

        /// <summary>
        /// Applies in every optical mode and does not scan indices itself. In the TEM builder it
        /// runs right after the beam shift check, so it queries at the magnification index that
        /// scan left in the context.
        /// </summary>
        KeyValuePair<string, CalibrationStatus> CheckTemBeamRadiusCalibrations(MicroscopeImagingContext context)
        {
            string name = "Beam radius calibration";
            if (context.InstrumentMode != InstrumentMode.Tem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be TEM");

            if (!calibrationService.BeamRadiusCalibration.IsCalibrated(context))
                return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotCalibrated);

            DateTime time = calibrationService.BeamRadiusCalibration.GetCalibrationDate(context);
            if (time > new DateTime(2000, 1, 1))
                name = name + "; Date = " + time.ToString("dd MMM yyyy, HH:mm:ss");

            return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.Calibrated);
        }

        /// <summary>
        /// Requires STEM mode and the exact camera name "STEM" (the comparison is case-sensitive),
        /// and throws otherwise. It applies to LowAngleDiffraction with Nanoprobe and to
        /// Diffraction with any probe mode. Trace: LowAngleDiffraction with Microprobe passes the
        /// outer condition, fails the Diffraction test and returns NotApplicable; Diffraction with
        /// Microprobe passes the outer condition but not the inner one and goes on to the query.
        /// </summary>
        KeyValuePair<string, CalibrationStatus> CheckStemMagnificationCalibration(MicroscopeImagingContext context)
        {
            string name = "Magnification, ImageShift, StageShift calibrations";

            if (context.InstrumentMode != InstrumentMode.Stem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be STEM");

            if (context.CameraName != "STEM")
                throw new ArgumentOutOfRangeException("CameraName", "CameraName must be STEM");


            if (context.OpticalMode != OpticalMode.LowAngleDiffraction || context.ProbeMode != ProbeMode.Nanoprobe)
            {
                if (context.OpticalMode != OpticalMode.Diffraction)
                    return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotApplicable);
            }

            CalibrationStatus calStatus = (calibrationService.STEMCalibration.IsCalibrated(context)
                ? CalibrationStatus.Calibrated : CalibrationStatus.NotCalibrated);
            if (calStatus == CalibrationStatus.Calibrated)
            {
                // The certification note is appended before the date, so a certified, dated entry
                // reads "...; Certified; Date = ...".
                if (calibrationService.STEMCalibration.IsCertified(context))
                    name = name + "; Certified";

                DateTime time = calibrationService.STEMCalibration.GetCalibrationDate(context);
                if (time > new DateTime(2000, 1, 1))
                    name = name + "; Date = " + time.ToString("dd MMM yyyy, HH:mm:ss");
            }
            return new KeyValuePair<string, CalibrationStatus>(name, calStatus);
        }

        /// <summary>
        /// Uses the same guards and applicability rule as the STEM magnification check but queries
        /// the STEM focus calibration, which has no certification flag.
        /// </summary>
        KeyValuePair<string, CalibrationStatus> CheckStemFocusCalibration(MicroscopeImagingContext context)
        {
            string name = "Focus calibration";
            if (context.InstrumentMode != InstrumentMode.Stem)
                throw new ArgumentOutOfRangeException("InstrumentMode", "Instrument mode must be STEM");

            if (context.CameraName != "STEM")
                throw new ArgumentOutOfRangeException("CameraName", "CameraName must be STEM");

            if (context.OpticalMode != OpticalMode.LowAngleDiffraction || context.ProbeMode != ProbeMode.Nanoprobe)
            {
                if (context.OpticalMode != OpticalMode.Diffraction)
                    return new KeyValuePair<string, CalibrationStatus>(name, CalibrationStatus.NotApplicable);

            }

            CalibrationStatus calStatus = (calibrationService.StemFocusCalibration.IsCalibrated(context)
                ? CalibrationStatus.Calibrated : CalibrationStatus.NotCalibrated);
            if (calStatus == CalibrationStatus.Calibrated)
            {
                DateTime time = calibrationService.StemFocusCalibration.GetCalibrationDate(context);
                if (time > new DateTime(2000, 1, 1))
                    name = name + "; Date = " + time.ToString("dd MMM yyyy, HH:mm:ss");
            }
            return new KeyValuePair<string, CalibrationStatus>(name, calStatus);
        }

        #endregion

    }
}
