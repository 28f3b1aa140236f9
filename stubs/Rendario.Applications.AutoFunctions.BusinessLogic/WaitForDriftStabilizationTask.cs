// Stand-in for WaitForDriftStabilizationTask of the outside Rendario.Applications.AutoFunctions.BusinessLogic task library:
// acquires an image under the acquisition settings it is given, then one image after another, measures the shift of each
// against the one before it and ends once that shift has fallen to MaxRemainingDrift (pixels) or below; the time out
// fails the task. Each pair of images is handed on, the earlier as "LeftImage" and the later as "MiddleImage".
using System;
using System.Diagnostics;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
    public class WaitForDriftStabilizationTask : ITask
    {
        private readonly string _settingsGroupPath;
        private readonly IAcquireTestImageService _acquireTestImageService;

        public WaitForDriftStabilizationTask(string settingsGroupPath, IAcquireTestImageService acquireTestImageService, IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            _settingsGroupPath = settingsGroupPath;
            _acquireTestImageService = acquireTestImageService;
        }

        public event EventHandler<CommunicateImageEventArgs> NewImageAvailable;

        public Acquisition AcquisitionSettings { get; set; }

        public Optics OpticsSettings { get; set; }

        public double MaxRemainingDrift { get; set; }

        public TimeSpan TimeOut { get; set; }

        public MeasureShiftSettings MeasureShiftSettings { get; set; }

        public void Execute()
        {
            var clock = Stopwatch.StartNew();
            var previous = Acquire();
            while (true)
            {
                var current = Acquire();
                NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(previous, "LeftImage"));
                NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(current, "MiddleImage"));
                var measure = new MeasureShiftTask { Image1 = previous, Image2 = current, Settings = MeasureShiftSettings ?? new MeasureShiftSettings() };
                measure.Execute();
                double x = (double)measure.CrossCorrelationImage.CustomData[MeasureShiftTask.ShiftXKey];
                double y = (double)measure.CrossCorrelationImage.CustomData[MeasureShiftTask.ShiftYKey];
                if (Math.Sqrt(x * x + y * y) <= MaxRemainingDrift)
                {
                    return;
                }

                if (clock.Elapsed >= TimeOut)
                {
                    throw new TaskFailedException($"The drift did not fall to {MaxRemainingDrift} pixels within {TimeOut} ({_settingsGroupPath}).");
                }

                previous = current;
            }
        }

        private MicroscopeImage Acquire()
        {
            return _acquireTestImageService.AcquireImage(AcquisitionSettings, "DriftStabilization", null);
        }
    }
}
