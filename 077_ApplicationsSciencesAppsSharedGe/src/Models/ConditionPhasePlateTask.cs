/*
 * Runs phase plate conditioning as a composite microscope task. OnExecute checks preconditions,
 * applies OpticsForConditioning, optionally swaps the C2 aperture through an ApertureController
 * when acceleration is on, unblanks the beam, and then exposes for ConditionTimeInSeconds with the
 * shutters overridden. When an imaging task was supplied, a reference image is taken before the
 * exposure and another after it, each at the conditioning defocus, and a split FFT comparison of
 * the two is built; all three are published through NewImageAvailable. The images stay in fields
 * until CleanUp disposes them, and the acceleration default is read from the application
 * configuration at construction.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using Applications.SciencesAppsShared.GeneralTem.UseCases.ElectronMicroscopy.PhasePlateMangement;
using Applications.SciencesAppsShared.ImageProcessor;
using Rendario.Applications.Common.Algorithms;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.Applications.Common.Types.Acquisitions;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    public class ConditionPhasePlateTask: ControllableCompositeTask, IImageSource, IConditionPhasePlateTask
    {
        private const string DefaultTaskName = "phase plate conditioning";
        /// <summary>
        /// The three image fields are owned by this task and disposed in CleanUp, yet the same
        /// instances are handed to NewImageAvailable subscribers, so subscribers must not rely on
        /// them after CleanUp.
        /// </summary>
        private MicroscopeImage imageBefore;
        private MicroscopeImage imageAfter;
        private MicroscopeImage fftComparisonImage;
        /// <summary>
        /// May be null; in that case no image is acquired at all (see IsImageAcquisitionWanted).
        /// </summary>
        private readonly IImagingTask imageReturningTask;
        private readonly ITaskExecutionService taskExecutionServiceProxy;
        private readonly IApertureController apertureController;
        /// <summary>
        /// Images wider than this many pixels are rebinned before the FFT comparison is built.
        /// </summary>
        private const int MaxImageWidth = 2048;
        private readonly IMicroscopeService microscopeService;

        public int ConditionTimeInSeconds { get; set; }
        public Optics OpticsForConditioning { get; set; }
        public string TaskName { get; set; }
        public bool IsAccelerateEnabled { get; set; }

        public ConditionPhasePlateTask(IImagingTask imageReturningTask,
            ITaskExecutionService taskExecutionServiceProxy, IMicroscopeService microscopeService)
        {
            this.imageReturningTask = imageReturningTask;
            this.taskExecutionServiceProxy = taskExecutionServiceProxy;
            this.microscopeService = microscopeService;
            // The controller receives this task's sub-task runner and message sink, so aperture
            // moves are reported and run as part of this task while it executes.
            apertureController = new ApertureController(microscopeService, ExecuteAsSubTaskIfRunning, ShowMessage);
            TaskName = DefaultTaskName;
            // Runs last so a configured value replaces the default false of IsAccelerateEnabled;
            // callers can still set the property afterwards.
            RetrieveDefaultSettings();
        }

        /// <summary>
        /// Runs the given task as a tracked sub-task while this task is running, and otherwise
        /// executes it directly; this is the runner handed to the ApertureController in the
        /// constructor.
        /// </summary>
        private void ExecuteAsSubTaskIfRunning(ITask subTask)
        {
            if (ExecutionStatus == TaskExecutionStatus.Running)
            {
                ExecuteSubTask(subTask);
                return;
            }
            subTask.Execute();
        }

        protected override void OnExecute()
        {
            bool wasBlanked = false;
            try
            {
                // Checked before the optics are changed, so a failed precondition leaves the
                // optics as they were.
                CheckPreconditions();
                ShowMessage($"Setting Optics for {TaskName} ...");
                taskExecutionServiceProxy.SetOptics(OpticsForConditioning, 4.6, ExecuteSubTask);
                if (IsAccelerateEnabled)
                {
                    // Done only when acceleration is on; CheckPreconditions has then already
                    // confirmed that automated apertures exist and that the C2 aperture is
                    // inserted.
                    apertureController.OptionallySwitchCAperture();
                }
                
                var column = OmpFactory.Instrument.Column;
                if (column.Optics.IsBeamBlanked())
                {
                    // Remembers that the beam was blanked on entry, for the finally block.
                    wasBlanked = true;
                    ShowMessage($"Unblank beam...");
                    column.Optics.UnblankBeam();
                }

                if (IsImageAcquisitionWanted())
                {
                    ShowMessage("Acquiring reference image...");
                    imageBefore = AcquireImage();
                    OnNewImage(imageBefore, "ImageBefore");
                }

                column.ShutterOverrideOn = true; //disable beam shutters for long dose
                ShowMessage($"Waiting {ConditionTimeInSeconds} s for {TaskName}");
                const int numberOfProgressUpdates = 20;
                // ConditionTimeInSeconds is converted to milliseconds and split into 20 slices;
                // for 60 s each slice is 3000 ms and progress rises by 5 per slice.
                InterruptableDelayWithProgressReporting(ConditionTimeInSeconds*1000, numberOfProgressUpdates);
                // This line is reached only when the wait returns normally; CleanUp also clears
                // the override.
                column.ShutterOverrideOn = false;

                if (IsImageAcquisitionWanted())
                {
                    ShowMessage("Acquiring image after " + TaskName);
                    imageAfter = AcquireImage();
                    OnNewImage(imageAfter, "ImageAfter");
                    // Null when either the before or the after image came back null.
                    fftComparisonImage = CreateComparisonImage();
                    OnNewImage(fftComparisonImage, "FftCompare");
                }
            }

            finally
            {
                if (!IsImageAcquisitionWanted())
                {
                    if (wasBlanked)
                    {
                        ShowMessage("Re-blank beam...");
                        OmpFactory.Instrument.Column.Optics.BlankBeam();
                    }
                }
                // Runs whether or not the steps above threw, so an aperture switched for
                // acceleration is restored even after a failure or an interruption.
                apertureController.UndoOptionalSwitch2Aperture();
            }
        }
        
        /// <summary>
        /// Clears the shutter override and disposes the three images. DisposeAndNull also nulls the
        /// fields, so a second cleanup finds nothing left to dispose.
        /// </summary>
        protected override void CleanUp()
        {
            base.CleanUp();
            OmpFactory.Instrument.Column.ShutterOverrideOn = false;
            Helpers.DisposeAndNull(ref imageBefore);
            Helpers.DisposeAndNull(ref imageAfter);
            Helpers.DisposeAndNull(ref fftComparisonImage);
        }

        public event EventHandler<CommunicateImageEventArgs> NewImageAvailable;

        /// <summary>
        /// True when an imaging task was injected; this one check decides whether the before and
        /// after images and the comparison are produced.
        /// </summary>
        public bool IsImageAcquisitionWanted()
        {
            return imageReturningTask != null;
        }

        /// <summary>
        /// Temporarily sets the conditioning defocus, runs the imaging task as a sub-task and tags
        /// the returned image with that defocus. The finally block restores the previous defocus,
        /// even when imaging throws. If SetDefocus itself throws, no previous value is known and
        /// nothing is restored. A null image is returned untagged.
        /// </summary>
        private MicroscopeImage AcquireImage()
        {
            double? previousDefocus = null;
            try
            {
                ShowMessage("Setting Defocus...");
                previousDefocus = TaskExecutionService.SetDefocus(OpticsForConditioning.Defocus, setPreviousAfterCompletion: true);
                //acquire image
                ExecuteSubTask(imageReturningTask);
                var image = imageReturningTask.Image;
                image?.SetAppliedDefocus(OpticsForConditioning.Defocus);
                return image;
            }
            finally
            {
                //reset defocus
                ShowMessage("Resetting Defocus...");
                if (previousDefocus.HasValue)
                {
                    TaskExecutionService.SetDefocus(previousDefocus.Value);
                }
            }
        }

        /// <summary>
        /// Builds one image whose left half is the FFT of the before-image and whose right half is
        /// the FFT of the after-image, so the two can be compared side by side; returns null when
        /// either image is missing.
        /// </summary>
        private MicroscopeImage CreateComparisonImage()
        {
            if (imageBefore == null || imageAfter == null)
            {
                return null;
            }
            using (var ripl = new RIPL())
            {
                // The helpers hold the raw images the FFTs are computed from; Replace lets a
                // rebinned copy take their place without changing imageBefore or imageAfter.
                using (var rawBeforeHelper = new RawImageDisposeHelper(this.imageBefore.RawImage, returningOwnership: false))
                using (var rawAfterHelper = new RawImageDisposeHelper(this.imageAfter.RawImage, returningOwnership: false))
                {
                    //optionally rebin the images if too large, not to kill the fft
                    if (imageBefore.RawImage.Descriptor.Width > MaxImageWidth)
                    {
                        // The factor is rounded up, so any width above the limit gets at least
                        // factor 2: width 3000 gives 3000/2048 ≈ 1.46, so 2, and width 5000 gives
                        // ≈ 2.44, so 3.
                        var rebinningFactor = Math.Ceiling(imageBefore.RawImage.Descriptor.Width / (double)MaxImageWidth);
                        ImageAnalysisFunctions.LogWrite($"{TaskName}: rebinning image witch factor {(int)rebinningFactor}.");
                        rawBeforeHelper.Replace(ripl.Geometric.Rebin(rawBeforeHelper.Image, (int)rebinningFactor));
                    }
                    // Each image is checked on its own, so the before and after images can get
                    // different factors when their widths differ.
                    if (imageAfter.RawImage.Descriptor.Width > MaxImageWidth)
                    {
                        var rebinningFactor = Math.Ceiling(imageAfter.RawImage.Descriptor.Width / (double)MaxImageWidth);
                        ImageAnalysisFunctions.LogWrite($"{TaskName}: rebinning image witch factor {(int)rebinningFactor}.");
                        rawAfterHelper.Replace(ripl.Geometric.Rebin(rawAfterHelper.Image, (int)rebinningFactor));
                    }

                    using (var fftBefore = InfrastructureWpf.Controls.ImageDisplayHelpers.FilterAndFftCalculation.CalculateFftRawImage(true, rawBeforeHelper.Image))
                    using (var fftAfter = InfrastructureWpf.Controls.ImageDisplayHelpers.FilterAndFftCalculation.CalculateFftRawImage(true, rawAfterHelper.Image))
                    {
                        // For a 1024-wide FFT, the right half starts at x 512 with width 512, and
                        // the left half covers x 0 to 511.
                        var rectangleRightHalf = new Rectangle(fftBefore.Descriptor.Width / 2, 0, (fftBefore.Descriptor.Width / 2), fftBefore.Descriptor.Height);
                        var rectangleLeftHalf = new Rectangle(0, 0, (fftAfter.Descriptor.Width / 2), fftAfter.Descriptor.Height);

                        //we will use the left part of fftBefore. Clear out this part
                        ripl.Basic.SetTo(fftBefore, 0, rectangleRightHalf);

                        //... and the right part of fftAfter. Clear out this part
                        ripl.Basic.SetTo(fftAfter, 0, rectangleLeftHalf);

                        //add both
                        var fftComparison = ripl.Basic.Add(fftAfter, fftBefore);
                        // fftComparison is not in a using block; it goes into the returned
                        // MicroscopeImage, while the two input FFTs are disposed when their using
                        // blocks end.
                        return new MicroscopeImage(fftComparison);
                    }
                }
            }
        }

        /// <summary>
        /// Raises NewImageAvailable with the image and a fixed tag naming its role: ImageBefore,
        /// ImageAfter or FftCompare.
        /// </summary>
        private void OnNewImage(MicroscopeImage image, string description)
        {
            NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(image, description));
        }

        /// <summary>
        /// Waits delay milliseconds in numberOfUpdates equal slices and reports progress after each
        /// slice.
        /// </summary>
        private void InterruptableDelayWithProgressReporting(int delay, int numberOfUpdates)
        {
            int delayInterval = delay / numberOfUpdates;

            for (int counter = 0; counter < numberOfUpdates; counter++)
            {
                DateTime testTime = Clock.Now;
                // Each slice ends at a fixed clock time, so time lost to sleep overrun or status
                // checks is absorbed within the slice rather than added on top of it.
                DateTime endTime = testTime.AddMilliseconds(delayInterval);
                int millisecondsLeft = delayInterval;

                CheckExecutionStatus();

                // Sleeps in 100 ms steps and recomputes the remainder from the clock, calling
                // CheckExecutionStatus after each step, so the status is checked roughly every 100
                // ms during the wait.
                while (millisecondsLeft > 100)
                {
                    Clock.Sleep(100);
                    millisecondsLeft = (int) (endTime - Clock.Now).TotalMilliseconds;
                    CheckExecutionStatus();
                }
                // Sleeps off the last stretch of under 100 ms; after an overrun the remainder is
                // zero or negative and this sleep is skipped.
                if (millisecondsLeft > 0)
                {
                    Clock.Sleep(millisecondsLeft);
                }

                CheckExecutionStatus();
                // With 20 updates the integer step is 100/20 = 5, giving progress values of 5, 10,
                // up to 100.
                UpdateProgress((counter+1) * (100 / numberOfUpdates));
            }
        }
        
        /// <summary>
        /// Reads IsAccelerateEnabled from the PhasePlateSettingsGroup/ActivatePhasePlateSettings
        /// config section. A missing section or key leaves the property unchanged. A value that
        /// bool.TryParse rejects, such as yes, sets it to false, while True or false parse as
        /// written.
        /// </summary>
        private void RetrieveDefaultSettings()
        {
            NameValueCollection settings = (NameValueCollection)
                ConfigurationManager.GetSection("PhasePlateSettingsGroup/ActivatePhasePlateSettings");

                if (settings != null)
                {
                    if (settings["IsAccelerateEnabled"] != null)
                    {
                        var result = bool.TryParse(settings["IsAccelerateEnabled"], out var isAccelerateEnabled);

                        if (!result)
                            isAccelerateEnabled = false;

                        IsAccelerateEnabled = isAccelerateEnabled;
                    }
                }

        }

        /// <summary>
        /// Throws before the task changes anything on the instrument. A ConfigurationException is
        /// thrown when no phase plate is inserted. TaskFailedException is thrown when microprobe
        /// illumination meets a non-parallel probe mode or, with acceleration on, when automated
        /// apertures are missing or the C2 mechanism is disabled or not inserted.
        /// </summary>
        public void CheckPreconditions()
        {
            //If the selected aperture is not of type Phase Plate throw exception
            if (!microscopeService.IsPhasePlateInserted())
            {
                throw new Rendario.Applications.Common.Omp.Interface.ConfigurationException("The selected aperture is not of type Phase Plate.");
            }
            var condensorMode = OmpFactory.Instrument.Column.Optics.Illumination.CondenserMode;
            // Microprobe illumination is accepted only when the conditioning optics use parallel
            // probe mode.
            if (condensorMode == CondenserMode.Microprobe && OpticsForConditioning.ProbeMode != ProbeMode.Parallel)
            {
                throw new TaskFailedException("Microprobe illumination is not compatible with use of phase plate.");
            }
            if (IsAccelerateEnabled)
            {
                if (!OmpFactory.Instrument.Configuration.AutomaticAperturesAvailable)
                {
                    throw new TaskFailedException("No automated apertures available. Cannot accelerate phase plate activation.");
                }
                var c2ApertureMechanism = microscopeService.GetApertureMechanism(ApertureMechanismId.C2);
                // Disabled is tested first so that it gets its own message; every other state that
                // is not Inserted gets the generic message.
                if (c2ApertureMechanism.State == ApertureMechanismState.Disabled)
                {
                    throw new TaskFailedException("C2 Aperture mechanism  is disabled. To accelerate phase plate activation it needs to be enabled.");
                }
                if (c2ApertureMechanism.State != ApertureMechanismState.Inserted)
                {
                    throw new TaskFailedException("No C2 Aperture inserted.");
                }
            }
        }
    }
}
