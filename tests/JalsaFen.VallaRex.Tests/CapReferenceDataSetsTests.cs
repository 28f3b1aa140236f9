/*
 * Checks how camera capability code turns a detector object into reference data sets. An object
 * without the reference-data interface yields sets that are unavailable and empty; the fake
 * detector maps integer type 1 to Gain, and each listed set exposes its information, output and an
 * acquisition control that starts, waits and stores through the tracker that Start returned. A COM
 * failure while asking counts as nothing required.
 */
using System;
using System.Runtime.InteropServices;
using Iom4AcquisitionRCW;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.VallaRex.Interfaces;
using JalsaFen.VallaRex.Interfaces.CameraCapabilities;
using JalsaFen.VallaRex.IOM4.CameraCapabilities;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Xunit;
using ReferenceDataType = JalsaFen.VallaRex.Interfaces.CameraCapabilities.ReferenceDataType;

namespace JalsaFen.VallaRex.Tests
{
    public class CapReferenceDataSetsTests : IDisposable
    {
        private readonly DisposeStack _disposeStack = new DisposeStack();
        /// <summary>
        /// The event dispatcher is null; these paths run without one.
        /// </summary>
        private readonly IPlatformAccess _platform = new Platform();

        public void Dispose() => _disposeStack.Dispose();

        [Fact]
        public void A_camera_without_reference_data_sets_gets_the_unavailable_sets()
        {
            // A plain object lacks the reference-data interface, so the fallback sets come back.
            var sets = CapReferenceDataSetsUtils.GetSupportedCapReferenceDataSets(_disposeStack, new object(), _platform);

            Assert.False(sets.IsAvailable);
            Assert.False(sets.RequiresReferenceData(ReferenceDataType.Gain));
            Assert.Empty(sets.ReferenceDataSets(ReferenceDataType.Gain));
        }

        [Fact]
        public void A_camera_lists_the_reference_data_it_needs_and_acquires_and_stores_a_set()
        {
            var dataSet = new ServerReferenceDataSet();
            var camera = new ServerCamera { Required = 1, Sets = new object[] { dataSet } };
            var sets = CapReferenceDataSetsUtils.GetSupportedCapReferenceDataSets(_disposeStack, camera, _platform);

            Assert.True(sets.IsAvailable);
            Assert.True(sets.RequiresReferenceData(ReferenceDataType.Gain));
            // The indexer is true only for type 1, so Gain is required and Dark is not.
            Assert.False(sets.RequiresReferenceData(ReferenceDataType.Dark));

            var set = Assert.Single(sets.ReferenceDataSets(ReferenceDataType.Gain));
            // Listing Gain asked the server for type 1.
            Assert.Equal(1, camera.ListedType);
            Assert.Equal(ReferenceDataType.Gain, set.ReferenceInformation.Type);
            Assert.Equal("gain", set.ReferenceInformation.Description);
            Assert.Same(dataSet.Output, set.AcquisitionOutput.Output);

            var control = set.ReferenceAcquisitionControl;
            // The server's Idle acquisition state maps to ServerTaskState.Idle, and Active
            // likewise after Start.
            Assert.Equal(ServerTaskState.Idle, control.State);
            control.Start();
            Assert.Equal(ServerTaskState.Active, control.State);
            // Progress, 0.5, comes from the tracker that Start returned, since the data set itself
            // has no progress.
            Assert.Equal(0.5, control.Progress);
            control.Wait();
            // Wait calls WaitForCompleted and StoreReference calls Store on that same tracker, as
            // both flags confirm.
            control.StoreReference();
            Assert.True(dataSet.Tracker.Completed);
            Assert.True(dataSet.Tracker.Stored);
        }

        [Fact]
        public void A_detector_failure_while_asking_for_reference_data_reads_as_none_required()
        {
            // The indexer throws this COMException for any type.
            var camera = new ServerCamera { Failure = new COMException("detector offline") };
            var sets = CapReferenceDataSetsUtils.GetSupportedCapReferenceDataSets(_disposeStack, camera, _platform);

            // The failure is absorbed and read as not required instead of propagating.
            Assert.False(sets.RequiresReferenceData(ReferenceDataType.Gain));
        }

        private sealed class Platform : IPlatformAccess
        {
            public JalsaFen.Core.Utilities.Dispatchers.IDispatcher EventDispatcher => null;
        }

        private sealed class ServerCamera : IReferenceDataSets
        {
            /// <summary>
            /// Required is -1 by default so no type is required, and ListedType stays -1 until
            /// ReferenceDataSets is called.
            /// </summary>
            public int Required { get; set; } = -1;
            public object[] Sets { get; set; } = new object[0];
            public COMException Failure { get; set; }
            public int ListedType { get; private set; } = -1;

            public bool this[int type] => Failure == null ? type == Required : throw Failure;

            public object[] ReferenceDataSets(int type)
            {
                ListedType = type;
                return Sets;
            }
        }

        /// <summary>
        /// One fake implements the information, control and output interfaces, so the single listed
        /// entry answers all three views of the set.
        /// </summary>
        private sealed class ServerReferenceDataSet : IReferenceInformation, IAcquisitionControl, IAcquisitionOutput
        {
            public ServerTracker Tracker { get; } = new ServerTracker();
            public object Output { get; } = new object();
            public int type => 1;
            public string Description => "gain";
            public bool IsAvailable => true;
            public DateTime TimeStamp => DateTime.MinValue;
            public object ReferenceData => null;
            public AcquisitionState State { get; private set; } = AcquisitionState.AcquisitionState_Idle;

            public object Start()
            {
                State = AcquisitionState.AcquisitionState_Active;
                return Tracker;
            }

            public void Stop() => State = AcquisitionState.AcquisitionState_Idle;
            public void Abort() => State = AcquisitionState.AcquisitionState_Idle;
        }

        private sealed class ServerTracker : IReferenceAcquisitionTracker, IAcquisitionControlTracker
        {
            public bool Completed { get; private set; }
            public bool Stored { get; private set; }
            public double Progress => 0.5;
            public void Store() => Stored = true;
            public void WaitForCompleted() => Completed = true;
        }
    }
}
