/*
 * Builds the list of retractable devices once, at construction, from the child objects of the
 * platform object this manager wraps. Each child's name selects a SAL wrapper type created through
 * SalLogger.Create. Two names are skipped, and any device whose DeviceType is Unknown is dropped.
 * The STEM4 device is handled separately and kept only when it reports itself available. Contains
 * and the type indexer scan the read-only list and act on the first match.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Rendario.XT.Instrument.gen;
using Rendario.XT.Common.gen;
using Rendario.Applications.SAL.Infrastructure;
using XtRetractableDevice = Rendario.XT.Instrument.gen.IRetractableDevice;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class RetractableDeviceManager : ObjectModelObject, IRetractableDeviceManager
    {
        #region Private Members
        /// <summary>
        /// Null unless CreateStem4IfPresent found an available STEM4 device. GetStem4 returns it as
        /// is, so callers receive null when it is absent.
        /// </summary>
        private IStem4RetractableDevice stem4RetractableDevice;
        #endregion

        #region Constructor & Destructor

        public RetractableDeviceManager(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            List<IRetractableDevice> tempDeviceList = new List<IRetractableDevice>();

            // When the manager's object is unavailable the list stays empty, but the STEM4 check
            // below still runs.
            if (this.IsAvailable)
            {
                foreach (RendarioObjectmodelObject omObject in ((IRendarioObjectmodelObject)this.OMObject).Objects)
                {
                    IRetractableDevice device;
                    // Each child's object name is the manager's name joined to the child's name,
                    // e.g. Instrument.RetractableDevices.BsdPort when built by
                    // RetractableDevicesFunctionGroup.
                    string objectName = string.Format("{0}.{1}", objectModelName, omObject.Name);
                    switch (omObject.Name)
                    {
                        case "Manipulator":
                            device = SalLogger.Create<Manipulator, IManipulator>(sessionInfo, objectName);
                            break;
                        case "CompustagePort":
                            device = SalLogger.Create<CompustageRetractableDevice, IRetractableDevice>(sessionInfo, objectName);
                            break;
                        // These four port names share the detector wrapper.
                        case "BsdPort":
                        case "SicdPort":
                        case "Stem3Port":
                        case "CldPort":
                            device = SalLogger.Create<RetractableDetector, IRetractableDetector>(sessionInfo, objectName);
                            break;
                        case "Shutter":
                            device = SalLogger.Create<RetractableMdShutter, IRetractableMdShutter>(sessionInfo, objectName);
                            break;
                        // These two children get no wrapper and never enter the list.
                        case "EbsdPort3":
                            continue;
                        case "EdsPort1":
                            continue;
                        // Any name not listed above falls back to the generic wrapper.
                        default:
                            device = SalLogger.Create<RetractableDevice, IRetractableDevice>(sessionInfo, objectName);
                            break;
                    }
                    // Only devices whose type was recognised are kept; duplicates of a type are
                    // not filtered.
                    if (device.DeviceType != RetractableDeviceType.Unknown)
                    {
                        tempDeviceList.Add(device);
                    }
                }
            }

            this.CreateStem4IfPresent();
            // Read-only wrapper with a private setter, so the set of devices is fixed after
            // construction.
            this.DeviceList = new ReadOnlyCollection<IRetractableDevice>(tempDeviceList);
        }

        #endregion

        #region Implementation of RetractableDevices
        public IList<IRetractableDevice> DeviceList
        {
            get; private set;
        }

        /// <summary>
        /// Searches the list first, then treats Stem4 as present when the separately held STEM4
        /// device exists, because that device is never added to DeviceList.
        /// </summary>
        public bool Contains(RetractableDeviceType type)
        {
            foreach (var device in DeviceList)
            {
                if (device.DeviceType == type)
                {
                    return true;
                }
            }
            if (type == RetractableDeviceType.Stem4 && stem4RetractableDevice != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the interface for retractable Stem4 device.
        /// </summary>
        /// <returns>Interface for retractable Stem4 device.</returns>
        public IStem4RetractableDevice GetStem4()
        {
            return this.stem4RetractableDevice;
        }

        /// <summary>
        /// Returns the first device of the requested type. Unlike Contains, it does not consult the
        /// STEM4 device, so asking for Stem4 throws KeyNotFoundException unless the list itself
        /// holds one.
        /// </summary>
        public IRetractableDevice this[RetractableDeviceType type]
        {
            get
            {
                foreach (var device in DeviceList)
                {
                    if (device.DeviceType == type)
                    {
                        return device;
                    }
                }
                throw new KeyNotFoundException("Device type " + type.ToString() + "was not found in the list of retractable devices.");
            }
        }
        #endregion Implementation of RetractableDevices

        #region private helpers

        private void CreateStem4IfPresent()
        {
            // Create STEM 4 only if available.

            IStem4RetractableDevice myStem4 = SalLogger.Create<Stem4RetractableDevice, IStem4RetractableDevice>(fw,
                       Stem4RetractableDevice.Stem4ObjectName);

            // The cast requires the created object to implement IIsAvailable. If it reports
            // unavailable, stem4RetractableDevice stays null.
            if (((IIsAvailable)myStem4).IsAvailable)
            {
                this.stem4RetractableDevice = myStem4;
            }
        }
        #endregion
    }
}
