/*
 * Builds, once in the constructor, a read-only list of retractable devices from the child objects
 * of the object-model node. A wrapper class is chosen by each child's name. Children named
 * EbsdPort3 or EdsPort1 are skipped, and any device whose DeviceType is None is dropped. A STEM4
 * device is looked up separately and held outside the list. Contains therefore checks it as a
 * special case, the indexer never returns it, and callers reach it through GetStem4.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using System.Collections;

namespace Rendario.Applications.SAL.RetractableDevices
{
    internal class RetractableDeviceManager : ObjectModelObject, IRetractableDeviceManager
    {
        /// <summary>
        /// Null unless the STEM4 lookup succeeded; GetStem4 returns whatever is stored here.
        /// </summary>
        private IStem4RetractableDevice stem4RetractableDevice;

        public RetractableDeviceManager(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            List<IRetractableDevice> deviceList = new List<IRetractableDevice>();
            // When the node is unavailable the list stays empty, but the STEM4 lookup below still
            // runs.
            if (IsAvailable)
            {
                foreach (global::Common.RendarioObjectmodelObject possibleRetractableObject in ((global::Common.RendarioObjectmodelObject)this.OMObject).Objects)
                {
                    IRetractableDevice retractableDevice;
                    // For example, with objectModelName "Instrument.RetractableDevices" and a
                    // child named "BsdPort", this gives "Instrument.RetractableDevices.BsdPort".
                    string retractableObjectModelName = string.Format("{0}.{1}", objectModelName, possibleRetractableObject.Name);
                    switch (possibleRetractableObject.Name)
                    {
                        case "Manipulator":
                            retractableDevice = SalLogger.Create<Manipulator, IManipulator>(sessionInfo, retractableObjectModelName);
                            break;
                        case "CompustagePort":
                            retractableDevice = SalLogger.Create<CompustageRetractableDevice, IRetractableDevice>(sessionInfo, retractableObjectModelName);
                            break;
                        case "BsdPort":
                        case "SicdPort":
                        case "Stem3Port":
                        case "CldPort":
                            // All four detector ports share the RetractableDetector wrapper.
                            retractableDevice = SalLogger.Create<RetractableDetector, IRetractableDetector>(sessionInfo, retractableObjectModelName);
                            break;
                        case "Shutter":
                            retractableDevice = SalLogger.Create<RetractableMdShutter, IRetractableMdShutter>(sessionInfo, retractableObjectModelName);
                            break;
                        case "EbsdPort3":   //Not supported
                            continue;
                        case "EdsPort1":    //Not supported
                            continue;
                        default:
                            // Any child name not listed above becomes a plain RetractableDevice.
                            retractableDevice = SalLogger.Create<RetractableDevice, IRetractableDevice>(sessionInfo, retractableObjectModelName);
                            break;
                    }
                    // Devices reporting type None are created but not added, so they can't be
                    // found through Contains or the indexer.
                    if(retractableDevice.DeviceType != RetractableDeviceType.None)
                        deviceList.Add(retractableDevice);
                }
            }
            CreateStem4IfPresent();
            // Wrapped read-only, so the device set is fixed after construction.
            DeviceList = new ReadOnlyCollection<IRetractableDevice>(deviceList);
        }

        public IList<IRetractableDevice> DeviceList { get; private set; }

        /// <summary>
        /// Scans the list first. Stem4 is answered from the separate field, so it is reported only
        /// when the STEM4 lookup kept a device.
        /// </summary>
        public bool Contains(RetractableDeviceType type)
        {
            foreach (IRetractableDevice retractableDevice in DeviceList)
            {
                if (retractableDevice.DeviceType == type)
                {
                    return true;
                }
            }
            if(type == RetractableDeviceType.Stem4 && stem4RetractableDevice != null)
            {
                return true;
            }
            return false;
        }

        public IStem4RetractableDevice GetStem4()
        {
            return stem4RetractableDevice;
        }

        /// <summary>
        /// Returns the first listed device of that type. It never consults the STEM4 field, and it
        /// throws KeyNotFoundException when no listed device matches.
        /// </summary>
        public IRetractableDevice this[RetractableDeviceType type]
        {
            get 
            {
                foreach (IRetractableDevice retractableDevice in DeviceList)
                {
                    if (retractableDevice.DeviceType == type)
                    {
                        return retractableDevice;
                    }
                }
                throw new KeyNotFoundException("Device type " + type.ToString() + "was not found in the list of retractable devices.");
            }
        }

        #region private methods

        /// <summary>
        /// Keeps the created object only when it reports IsAvailable through IIsAvailable.
        /// Otherwise the field stays null.
        /// </summary>
        private void CreateStem4IfPresent()
        {
            IStem4RetractableDevice stem4 = SalLogger.Create<Stem4RetractableDevice, IStem4RetractableDevice>(ep, "Instrument.Options.STEM4");
            if (((IIsAvailable)stem4).IsAvailable)
            {
                this.stem4RetractableDevice = stem4;
            }
        }

        #endregion

    }
}
