/*
 * Commands a compustage retractable device to insert or retract through the instrument object
 * model. Each move first checks that the server version allows the feature and that a compustage
 * appears in the tool's retractable device list. It then casts the inherited OMObject to the
 * instrument's retractable device interface, asks whether the move is allowed, sends it and waits
 * 500 ms, all under the inherited lock. A refused move throws InvalidOperationException with the
 * matching hint's message, while COM failures are wrapped in SALRetractableDeviceException, logged
 * and rethrown.
 */
using System;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Compustage retractable device.
    /// </summary>
    internal class CompustageRetractableDevice : RetractableDevice
    {

        /// <summary>
        /// Both hints are used only for their Message text, which explains a refusal in the thrown
        /// error.
        /// </summary>
        private Hint insertHint;
        private Hint retractHint;

        const string InsertHintOMObjectName = "Hint_Insert";
        const string RetractHintOMObjectName = "Hint_Retract";
        /// <summary>
        /// Initializes a new instance of the <see cref="CompustageRetractableDevice"/> class.
        /// </summary>
        public CompustageRetractableDevice(SessionInformation sessionInformation, string objectModelObjectName)
            : base (sessionInformation, objectModelObjectName)
        {
            // Hint names nest under the device name, so a device named D reads D.Hint_Insert and
            // D.Hint_Retract.
            insertHint = new Hint(sessionInformation, $@"{objectModelObjectName}.{InsertHintOMObjectName}");
            retractHint = new Hint(sessionInformation, $@"{objectModelObjectName}.{RetractHintOMObjectName}");
        }

        /// <summary>
        /// Inserts this instance.
        /// </summary>
        public override void Insert()
        {
            try
            {
                // Runs before the device is touched; its NotSupportedException or
                // InvalidOperationException is not a COMException, so it reaches the caller
                // unwrapped and unlogged.
                CheckToolForCompustageAvailability();

                Rendario.XT.Instrument.gen.IRetractableDevice device = null;
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    device = (Rendario.XT.Instrument.gen.IRetractableDevice)OMObject;
                    // The allowed check, the command and the wait all run inside one lock, so
                    // other code locking the same object cannot start a move between them.
                    lock (retractableDeviceAccessLock)
                    {
                        if (device.InsertAllowed)
                        {
                            device.Insert();

                            // Wait specified time for phsical device to complete move.
                            System.Threading.Thread.Sleep(500);
                        }
                        else
                        {
                            // The hint message is read only on refusal, so it shows why the
                            // platform blocked the insert.
                            throw new System.InvalidOperationException($@"Cannot insert retractable device {DeviceType.ToString()}; insert is not allowed by the platform ({insertHint.Message}).");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Compustage is not a retractable device.");
                }

            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Only COM errors are wrapped here; exceptions thrown directly in the try pass
                // through as they are.
                SALRetractableDeviceException salException = new SALRetractableDeviceException($@"Cannot insert retractable device {DeviceType.ToString()}.", ex);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }


        /// <summary>
        /// Retracts this instance.
        /// </summary>
        public override void Retract()
        {
            try
            {
                // Retract follows the same steps as Insert, using RetractAllowed, Retract and the
                // retract hint instead.
                CheckToolForCompustageAvailability();

                Rendario.XT.Instrument.gen.IRetractableDevice device = null;
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    device = (Rendario.XT.Instrument.gen.IRetractableDevice)OMObject;
                    lock (retractableDeviceAccessLock)
                    {
                        if (device.RetractAllowed)
                        {
                            device.Retract();

                            // Wait specified time for phsical device to complete move.
                            System.Threading.Thread.Sleep(500);
                        }
                        else
                        {
                            // Raised inside the lock; the lock is released as the exception leaves
                            // the block.
                            throw new System.InvalidOperationException($@"Cannot retract retractable device{DeviceType.ToString()}; retract is not allowed by the platform({retractHint.Message}).");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Compustage is not a retractable device.");
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salException = new SALRetractableDeviceException($@"Cannot retract retractable device {DeviceType.ToString()}.", ex);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <summary>
        /// Checks to see if compustage is available on the tool.
        /// </summary>
        /// <exception cref="NotSupportedException">If current tool version doesn't support the use of the compustage</exception>
        /// <exception cref="InvalidOperationException">If the Compustage retractable device is not available on the tool</exception>
        private void CheckToolForCompustageAvailability()
        {
            var toolVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            // Only the exact version 12.3 is refused; for example, 12.4 or 13.3 goes on to the
            // device list check.
            if (toolVersion.Major == 12 && toolVersion.Minor == 3)
            {
                throw new NotSupportedException("The compustage feature is not accessible in the current XT version.");
            }

            var deviceList = Microscope.GetMicroscopeInterface().RetractableDevices.RetractableDeviceManager.DeviceList;
            // FirstOrDefault gives null when no entry has the Compustage type, including when the
            // list is empty.
            var compustageRetractableDevice = deviceList.FirstOrDefault(rd => rd.DeviceType == RetractableDeviceType.Compustage);
            if (compustageRetractableDevice == null)
            {
                throw new InvalidOperationException("Compustage device is not available on this tool.");
            }
        }
    }
}
