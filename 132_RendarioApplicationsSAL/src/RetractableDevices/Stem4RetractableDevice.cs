/*
 * Placeholder STEM4 device with no object-model reference. Every getter and method except
 * IsAvailable throws NotImplementedException, and IsAvailable always reports false. It pairs with
 * the IsAvailable check in RetractableDeviceManager, which keeps a STEM4 device only when it
 * reports true.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    //need to create this stub to support functioning functiong group on non-stem platforms
    public class Stem4RetractableDevice : IStem4RetractableDevice, IIsAvailable
    {
        /// <summary>
        /// Like every other member below except IsAvailable, this throws as soon as it is read, so
        /// any access that skips the availability check ends in NotImplementedException.
        /// </summary>
        public IActualValue<bool> CanInsertToInLens
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public IActualValue<bool> CanInsertToStandard
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public IActualValue<bool> CanRetract
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public string InsertToInLensHint
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public string InsertToStandardHint
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public string RetractHint
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public IActualValue<Stem4RetractableDeviceState> State
        {
            get
            {
                throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        /// <summary>
        /// Throws for every position argument without contacting the instrument.
        /// </summary>
        public void Insert(Stem4RetractableDevicePosition position)
        {
            throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
        }

        public void Retract()
        {
            throw new System.NotImplementedException("Retractable Stem4 is not supported on this system.");
        }

        /// <summary>
        /// Always false, whatever arguments the constructor received.
        /// </summary>
        public bool IsAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Accepts the same two arguments RetractableDeviceManager passes to SalLogger.Create, but
        /// keeps neither.
        /// </summary>
        public Stem4RetractableDevice(ISessionInformation sessionInfo, string objectName)
        {
            
        }
    }
}
