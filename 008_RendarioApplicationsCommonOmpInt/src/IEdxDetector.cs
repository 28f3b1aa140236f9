/*
 * An Edx detector with enable and availability state, insertion control with a change event,
 * arrays of dispersions, shaping times and bin counts, and CreateTask, which returns an IEdxTask.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IEdxDetector : IDetector
    {
        bool IsEnabled { get; }
        void Disable();
        void Enable();
        bool IsAvailable { get; }
        DetectorInsertionState InsertionState { get; }
        event EventHandler<EventArgs<DetectorInsertionState>> InsertionStateChanged;
        bool IsRetractable { get; }
        void Insert();
        void Retract();
        double[] Dispersions { get; }
        double[] ShapingTimes { get; }
        int[] BinCounts { get; }
        IEdxTask CreateTask();
    }
}
