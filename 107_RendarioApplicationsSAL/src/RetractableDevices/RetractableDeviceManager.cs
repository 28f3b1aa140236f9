/*
 * Builds every retractable device once and looks devices up by type. The constructor walks all
 * RetractableDeviceType values and picks a class for each: Manipulator, RetractableDetector for
 * BSE/ETD/LGD/IRBeam, Compustage, RetractableMdShutter, or plain RetractableDevice for the rest.
 * Contains and the indexer scan that list in order, and the first device of a matching type wins.
 * The object-model name is not used.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class RetractableDeviceManager : IRetractableDeviceManager
    {
        public RetractableDeviceManager(SessionInformation sessionInfo, string objectModelName)
        {
            List<IRetractableDevice> devices = new List<IRetractableDevice>();
            foreach (RetractableDeviceType retractableDeviceType in Enum.GetValues(typeof(RetractableDeviceType)))
            {
                if (retractableDeviceType == RetractableDeviceType.Manipulator)
                    devices.Add(new Manipulator(sessionInfo, retractableDeviceType));
                else if (retractableDeviceType == RetractableDeviceType.BSE ||
                         retractableDeviceType == RetractableDeviceType.ETD ||
                         retractableDeviceType == RetractableDeviceType.LGD ||
                         retractableDeviceType == RetractableDeviceType.IRBeam)
                    devices.Add(new RetractableDetector(sessionInfo, retractableDeviceType));
                else if (retractableDeviceType == RetractableDeviceType.Compustage)
                    devices.Add(new Compustage(sessionInfo, retractableDeviceType));
                else if (retractableDeviceType == RetractableDeviceType.MassiveDenseShutter)
                    devices.Add(new RetractableMdShutter(sessionInfo, retractableDeviceType));
                else devices.Add(new RetractableDevice(sessionInfo, retractableDeviceType));
            }
            // The list is wrapped read-only, so Add or Remove through IList throws
            // NotSupportedException and the set of devices is fixed after construction.
            DeviceList = new ReadOnlyCollection<IRetractableDevice>(devices);
        }

        public IList<IRetractableDevice> DeviceList { get; private set; }

        /// <summary>
        /// Every defined enum value got a device above, so this is false only for a type value
        /// outside the enum.
        /// </summary>
        public bool Contains(RetractableDeviceType type)
        {
            foreach(var device in DeviceList)
            {
                if (device.DeviceType == type)
                    return true;
            }
            return false;
        }

        public IRetractableDevice this[RetractableDeviceType type]
        {
            get
            {
                foreach(var device in DeviceList)
                {
                    if (device.DeviceType == type)
                        return device;
                }
                // An unknown type throws KeyNotFoundException; use Contains first to avoid it.
                throw new KeyNotFoundException("Device type " + type + "was not found in the list of retractable devices.");
            }
        }

        /// <summary>
        /// Always null.
        /// </summary>
        public IStem4RetractableDevice GetStem4()
        {
            return null;
        }
    }
}
