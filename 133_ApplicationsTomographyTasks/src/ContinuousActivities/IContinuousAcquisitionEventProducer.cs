/*
 * Events a continuous acquisition source raises when acquisition starts or stops, and when an
 * image is acquired.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.ContinuousActivities
{
    public interface IContinuousAcquisitionEventProducer
    {
        event EventHandler AcquisitionStarted;
        event EventHandler AcquisitionStopped;
        event EventHandler<CommunicateImageEventArgs> ImageAcquired;
    }
}
