/*
 * Placeholder Stem4 retractable device for systems without one. IsAvailable always returns false
 * and every other member throws NotImplementedException. RetractableDeviceManager keeps a Stem4
 * device only when IsAvailable is true, so it ends up with none.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;

    public class Stem4RetractableDevice : IStem4RetractableDevice, IIsAvailable
    {
        /// <summary>
        /// Both arguments are ignored; the object holds no state.
        /// </summary>
        public Stem4RetractableDevice(ISessionInformation sessionInfo, string objectName)
        {
        }

        #region IStem4RetractableDevice implementation
        public IActualValue<bool> CanInsertToInLens
        {
            // Every property getter throws, so even reading a permission or a hint fails; check
            // IsAvailable first.
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        public IActualValue<bool> CanInsertToStandard
        {
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        public IActualValue<bool> CanRetract
        {
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        public string InsertToInLensHint
        {
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        public string InsertToStandardHint
        {
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        public string RetractHint
        {
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        public IActualValue<Stem4RetractableDeviceState> State
        {
            get { throw new NotImplementedException("Retractable Stem4 is not supported on this system."); }
        }

        /// <summary>
        /// Throws for every position value without inspecting it.
        /// </summary>
        public void Insert(Stem4RetractableDevicePosition position)
        {
            throw new NotImplementedException("Retractable Stem4 is not supported on this system.");

        }

        public void Retract()
        {
            throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
        }

        /// <summary>
        /// Returning false here is what makes GetStem4 return null and makes
        /// Contains(RetractableDeviceType_Stem4) depend only on DeviceList.
        /// </summary>
        public bool IsAvailable { get { return false; } }
        #endregion
    }
}
