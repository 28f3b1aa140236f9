/*
 * Builds the list of retractable devices under one object model node and answers lookups by device
 * type. When the node is available, the constructor enumerates its child objects and picks a
 * wrapper class from each child's name. It skips EbsdPort3 and EdsPort1, and keeps only wrappers
 * whose DeviceType is not RetractableDeviceType_Unknown. The Stem4 device is created separately
 * from its own path and kept outside DeviceList, so only Contains and GetStem4 can reach it.
 */
namespace Rendario.Applications.SAL.RetractableDevices
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Rendario.Applications.SAL.Infrastructure;

    internal class RetractableDeviceManager : ObjectModelObject, IRetractableDeviceManager
    {
        private IStem4RetractableDevice stem4RetractableDevice;

        public RetractableDeviceManager(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            var tempList = new List<IRetractableDevice>();
            if (this.IsAvailable)
            {
                foreach (Rendario.XT.Common.gen.RendarioObjectmodelObject omDevice in ((Rendario.XT.Common.gen.RendarioObjectmodelObject)this.OMObject).Objects)
                {
                    IRetractableDevice device;
                    // Child names are qualified by the parent path; for example, a child
                    // Manipulator under Instrument.RetractableDevices becomes
                    // Instrument.RetractableDevices.Manipulator.
                    string name = string.Format("{0}.{1}", objectModelName, omDevice.Name);
                    switch (omDevice.Name)
                    {
                        case "Manipulator":
                            device = SalLogger.Create<Manipulator, IManipulator>(sessionInfo, name);
                            break;
                        case "CompustagePort":
                            device = SalLogger.Create<CompustageRetractableDevice, IRetractableDevice>(sessionInfo, name);
                            break;
                        case "BsdPort":
                        case "SicdPort":
                        case "Stem3Port":
                        case "CldPort":
                            device = SalLogger.Create<RetractableDetector, IRetractableDetector>(sessionInfo, name);
                            break;
                        case "Shutter":
                            device = SalLogger.Create<RetractableMdShutter, IRetractableMdShutter>(sessionInfo, name);
                            break;
                        case "EbsdPort3":
                            // continue skips the child entirely, so no wrapper is created for
                            // these names.
                            continue;
                        case "EdsPort1":
                            continue;
                        default:
                            // Any name not listed above falls back to the generic
                            // RetractableDevice wrapper.
                            device = SalLogger.Create<RetractableDevice, IRetractableDevice>(sessionInfo, name);
                            break;
                    }

                    if (device.DeviceType != RetractableDeviceType.RetractableDeviceType_Unknown)
                    {
                        tempList.Add(device);
                    }
                }
            }

            CreateStem4IfPresent();

            // Wrapped read-only, so callers receiving the IList cannot add or remove devices; an
            // unavailable node yields an empty list.
            this.DeviceList = new ReadOnlyCollection<IRetractableDevice>(tempList);

        }

        public IList<IRetractableDevice> DeviceList { get; private set; }

        public bool Contains(RetractableDeviceType type)
        {
            // Linear scan that returns on the first match; the Stem4 check below applies only when
            // no listed device has the requested type.
            foreach (IRetractableDevice device in this.DeviceList)
            {
                if (device.DeviceType == type)
                    return true;
            }

            if (type == RetractableDeviceType.RetractableDeviceType_Stem4 && (this.stem4RetractableDevice != null))
            {
                return true;
            }

            return false;
        }

        public IStem4RetractableDevice GetStem4()
        {
            // Returns null when CreateStem4IfPresent kept no Stem4 device.
            return this.stem4RetractableDevice;
        }

        /// <summary> Accessor </summary>
        public IRetractableDevice this[RetractableDeviceType type]
        {
            get
            {
                foreach (IRetractableDevice device in this.DeviceList)
                {
                    if (device.DeviceType == type)
                        return device;
                }

                // Any type not in DeviceList throws here, including RetractableDeviceType_Stem4
                // even when Contains reports it; use GetStem4 for that device.
                throw new KeyNotFoundException("Device type " + type.ToString() + "was not found in the list of retractable devices.");
            }
        }

        private void CreateStem4IfPresent()
        {
            var stem4Tmp = SalLogger.Create<Stem4RetractableDevice, IStem4RetractableDevice>(this.fh, "Instrument.Options.STEM4");
            
            // The direct cast throws InvalidCastException if the created object does not implement
            // IIsAvailable; an unavailable device is discarded and the field stays null.
            if (((IIsAvailable)stem4Tmp).IsAvailable)
            {
                this.stem4RetractableDevice = stem4Tmp;
            }
        }
    }

}
