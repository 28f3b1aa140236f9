/*
 * Drives the compustage as a retractable device through the instrument object model. Insert and
 * Retract follow the same path. A tool check rejects one server version and tools that list no
 * compustage device. OMObject is then cast to the object-model retractable interface, and under
 * the base class lock the code makes a permission test, sends the command and pauses for a fixed
 * time. When the platform forbids the move, the matching hint's message goes into the exception
 * text, and COM failures are wrapped, logged and rethrown.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using Instrument = Rendario.XT.Instrument;
using gen = Rendario.XT.Instrument.gen;
using ApplicationSAL = Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class CompustageRetractableDevice : RetractableDevice
    {
        const string InsertHintOMObjectName = "Hint_Insert";
        const string RetractHintOMObjectName = "Hint_Retract";

        private ApplicationSAL.Infrastructure.Hint insertHint;
        private ApplicationSAL.Infrastructure.Hint retractHint;

        /// @cond INTERNAL
        public CompustageRetractableDevice(ApplicationSAL.Infrastructure.SessionInformation sessionInformation, string objectModelObjectName)
            : base(sessionInformation, objectModelObjectName)
        {
            // Each hint lives beneath the device's own object-model name, so a device named Name
            // reads its hints from Name.Hint_Insert and Name.Hint_Retract.
            insertHint = new ApplicationSAL.Infrastructure.Hint(
                sessionInformation,
                string.Format("{0}.{1}", objectModelObjectName, InsertHintOMObjectName)
            );

            retractHint = new ApplicationSAL.Infrastructure.Hint(
                sessionInformation,
                string.Format("{0}.{1}", objectModelObjectName, RetractHintOMObjectName)
            );
        }
        /// @endcond

        /// @cond INTERNAL
        public override void Insert()
        {
            try
            {
                // This check runs before the cast and lock, so an unsupported server or a tool
                // without compustage fails at once. Its NotSupportedException and
                // InvalidOperationException are not COMExceptions, so they pass through the catch
                // below unwrapped.
                CheckToolForCompustageAvailability();
                Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)OMObject;
                    lock (retractableDeviceAccessLock) //Ensure that only one thread can insert / retract at a time
                    {
                        // The permission read and the command happen inside the same lock, so
                        // another thread using this lock cannot move the device between the check
                        // and the call.
                        if (omObject.InsertAllowed)
                        {
                            omObject.Insert();
                            // The lock is held for a further 500 ms after the command returns, so
                            // a waiting insert or retract on another thread starts at least that
                            // much later.
                            System.Threading.Thread.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot insert retractable device " + DeviceType.ToString() + "; insert is not allowed by the platform (" + insertHint.Message + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Compustage is not a retractable device.");
                }
            }
            catch (COMException ex)
            {
                // The COM error is kept as the inner exception, and the wrapper is logged before
                // it is thrown, so callers get a SALRetractableDeviceException rather than the raw
                // COMException.
                SALRetractableDeviceException comex = new SALRetractableDeviceException("Cannot insert retractable device " + DeviceType.ToString() + ".", ex);
                ApplicationSAL.SalLogger.LogException(comex, "");
                throw comex;
            }
        }
        /// @endcond

        /// @cond INTERNAL
        public override void Retract()
        {
            try
            {
                // Same flow as Insert, but gated on RetractAllowed and reporting the retract hint.
                CheckToolForCompustageAvailability();
                Rendario.XT.Instrument.gen.IRetractableDevice omObject = null;
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    omObject = (Rendario.XT.Instrument.gen.IRetractableDevice)OMObject;
                    lock (retractableDeviceAccessLock) //Ensure that only one thread can insert / retract at a time
                    {
                        if (omObject.RetractAllowed)
                        {
                            omObject.Retract();
                            System.Threading.Thread.Sleep(500);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceType.ToString() + "; retract is not allowed by the platform(" + retractHint.Message + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Compustage is not a retractable device.");
                }
            }
            catch (COMException ex)
            {
                SALRetractableDeviceException comex = new SALRetractableDeviceException("Cannot retract retractable device " + DeviceType.ToString() + ".", ex);
                ApplicationSAL.SalLogger.LogException(comex, "");
                throw comex;
            }
        }
        /// @endcond

        private void CheckToolForCompustageAvailability()
        {
            Version currentVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            // Only the server's major and minor numbers are compared, so any build of version 12.3
            // is rejected and every other version goes on to the device check.
            if (currentVersion.Major == 12 && currentVersion.Minor == 3)
            {
                throw new NotSupportedException("The compustage feature is not accessible in the current XT version.");
            }

            // The compustage counts as present when at least one entry in the retractable device
            // manager's list has the Compustage type.
            bool compustageIsAvailable = (from rd in Microscope.GetMicroscopeInterface().RetractableDevices.RetractableDeviceManager.DeviceList
                                          where rd.DeviceType == RetractableDeviceType.Compustage
                                          select rd).FirstOrDefault() != null;
            if (!compustageIsAvailable)
            {
                throw new InvalidOperationException("Compustage device is not available on this tool.");
            }
        }
    }
}
