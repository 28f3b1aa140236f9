using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Base class for the offline EDX detector implementations.
    /// </summary>
    public abstract class OfflineEdxDetectorBase : IEdxDetector
    {
        #region IDetector members
        /// <summary>
        /// Offline detector configuration id. 
        /// </summary>
        public Detector Id
        {
            // The Id is the same for every derived EDX detector, whatever name it is given.
            get { return Detector.EdxTaskWave; }
        }
        
        /// <summary>
        /// Offline detector type.
        /// </summary>
        public DetectorType Type
        {
            get { return DetectorType.Edx; }
        }
        
        /// <summary>
        /// Offline detector name.
        /// </summary>
        public string Name { get; }
        
        /// <summary>
        /// Offline detector model name.
        /// </summary>
        public string CommercialName { get; }
        
        /// <summary>
        /// Offline detector onboard state.
        /// </summary>
        public bool IsEnabled { get; private set; } = true;

        /// <summary>
        /// Offline detector state
        /// </summary>
        public void Disable()
        {
            IsEnabled = false;
        }

        /// <summary>
        /// Offline detector state
        /// </summary>
        public void Enable()
        {
            IsEnabled = true;
        }

        /// <summary>
        /// Offline detector availability.
        /// </summary>
        public bool IsAvailable => true;

        /// <summary>
        /// Offline detector insertion state.
        /// </summary>
        public DetectorInsertionState InsertionState { get; private set; } = DetectorInsertionState.Retracted;

        /// <summary>
        /// Offline detector insertion state changed notification 
        /// </summary>
        public event EventHandler<EventArgs<DetectorInsertionState>> InsertionStateChanged;
        /// <summary>
        /// Offline detector insertion state changed notification implementation.
        /// </summary>
        private void OnInsertionStateChanged(DetectorInsertionState insertionState)
        {
            // The event is raised on the calling thread, after the state has been updated.
            InsertionStateChanged?.Invoke(this, new EventArgs<DetectorInsertionState>(insertionState));
        }
        
        /// <summary>
        /// Indicates whether the detector is retractable and thus whether the Retract method 
        /// can be called.
        /// </summary>
        public bool IsRetractable { get; }

        /// <summary>
        /// Performs the action of inserting a detector until the detector reaches its target position.
        /// </summary>
        public void Insert()
        {
            InsertionState = DetectorInsertionState.Inserted;
            OnInsertionStateChanged(DetectorInsertionState.Inserted);
        }

        /// <summary>
        /// Performs the action of retracting a detector until the detector reaches its target position.
        /// </summary>
        public void Retract()
        {
            // A non-retractable detector throws and keeps its state, so callers should check
            // IsRetractable first.
            if (IsRetractable)
            {
                InsertionState = DetectorInsertionState.Retracted;
                OnInsertionStateChanged(DetectorInsertionState.Retracted);
            }
            else
            {
                throw new EdxDetectorException("Detector is not retractable.");
            }
            
        }
        #endregion
        
        /// <summary>
        /// <para>This constructor must be used by all the offline implementations of the 
        /// <see cref="IEdxDetector"/>.</para>
        /// </summary>
        /// <param name="name">The name of the detector.</param>
        /// <param name="commercialName">The commercial name of the detector.</param>
        /// <param name="isRetractable">Indicates whether the detector is retractable and 
        /// thus whether the <see cref="Retract"/> method can be called.</param>
        protected OfflineEdxDetectorBase(string name, string commercialName, bool isRetractable)
        {
            Name = name;
            CommercialName = commercialName;
            IsRetractable = isRetractable;
        }

        /// <summary>
        /// Each read returns a new array, so a caller changing it does not affect other callers.
        /// </summary>
        public double[] Dispersions => new[] { 1.0, 2.0, 5.0, 10.0, 20.0 };
        
        public double[] ShapingTimes => new[] { 1.0e-7, 3.0e-7, 1.0e-6, 3.0e-6, 1.0e-5 };
        
        /// <summary>
        /// These are fixed offline choices and do not follow any detector setting.
        /// </summary>
        public int[] BinCounts => new[] { 596, 1096, 2096, 4096 };
        
        public IEdxTask CreateTask()
        {
            throw new NotSupportedException();
        }
    }
}
