/*
 * Builds the list of retractable-device wrappers from the children of an object-model collection
 * node and answers lookups by RetractableDeviceType. Each child's name chooses the wrapper class,
 * two port names are skipped, and wrappers whose DeviceType is Unknown are discarded. A STEM4
 * device, if present under its own fixed path, is kept outside that list and is reached only
 * through Contains and GetStem4. The list is fixed once the constructor ends; nothing here
 * rebuilds it later.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using SALXT = Rendario.XT.Common.gen;
using SINST = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    internal class RetractableDeviceManager : ObjectModelObject, IRetractableDeviceManager
    {
        /// <summary>
        /// Stays null when no available STEM4 device was found, and GetStem4 then returns null.
        /// </summary>
        IStem4RetractableDevice stem4RetractableDevice;
        public RetractableDeviceManager(SessionInformation sessionInfo, string objectModelName) : 
            base(sessionInfo, objectModelName)
        {
            List<IRetractableDevice> deviceList = new List<IRetractableDevice>();
            // When the collection node itself is unavailable no child is visited and DeviceList
            // ends up empty, though the STEM4 check below still runs.
            if (this.IsAvailable)
            {
                foreach (SALXT.RendarioObjectmodelObject OMObject in (SALXT.IRendarioCollection)((SALXT.IRendarioObjectmodelObject)((SALXT.RendarioObjectmodelObject)this.OMObject)).Objects)
                {
                    // Child paths are built under the collection path; with the name
                    // RetractableDevicesFunctionGroup passes, a child named Manipulator becomes
                    // Instrument.RetractableDevices.Manipulator.
                    string retractableDeviceObjectModelName = String.Format("{0}.{1}", objectModelName, ((SALXT.IRendarioObjectmodelObject)OMObject).Name);
                    IRetractableDevice retractableDevice;
                    switch (((SALXT.IRendarioObjectmodelObject)OMObject).Name) {
                        case "Manipulator":
                            retractableDevice = SalLogger.Create<Manipulator, IManipulator>(sessionInfo, retractableDeviceObjectModelName);
                            break;

                        case "CompustagePort":
                            retractableDevice = SalLogger.Create<CompustageRetractableDevice, IRetractableDevice>(sessionInfo, retractableDeviceObjectModelName);
                            break;

                        case "BsdPort":
                        case "SicdPort":
                        case "Stem3Port":
                        case "CldPort":
                            retractableDevice = SalLogger.Create<RetractableDetector, IRetractableDetector>(sessionInfo, retractableDeviceObjectModelName);
                            break;

                        case "Shutter":
                            retractableDevice = SalLogger.Create<RetractableMdShutter, IRetractableMdShutter>(sessionInfo, retractableDeviceObjectModelName);
                            break;

                        case "EbsdPort3":
                        case "EdsPort1":
                            // continue skips both the wrapper creation and the Unknown-type check
                            // below, so these two ports never appear in DeviceList.
                            continue;

                        default:
                            retractableDevice = SalLogger.Create<RetractableDevice, IRetractableDevice>(sessionInfo, retractableDeviceObjectModelName);
                            break;
                    }
                    // Names that reach the default branch stay in the list only if their wrapper
                    // reports a concrete type.
                    if (retractableDevice.DeviceType != RetractableDeviceType.Unknown) {
                        deviceList.Add(retractableDevice);
                    }
                }
            }
            CreateStem4IfPresent();
            this.DeviceList = new ReadOnlyCollection<IRetractableDevice>(deviceList);
        }

        /// <summary>
        /// Gets the DeviceList object with accessibility for XT internal users
        /// </summary>
        /// <value>
        /// The list of RetractableDevices.
        /// </value>
        public IList<IRetractableDevice> DeviceList { get; private set; }

        /// <inheritdoc />
        public bool Contains(RetractableDeviceType type)
        {
            foreach (IRetractableDevice retractableDevice in this.DeviceList)
            {
                if (retractableDevice.DeviceType == type)
                {
                    return true;
                }
            }
            // STEM4 is not part of DeviceList, so it needs this separate check; asking the indexer
            // for Stem4Port still throws KeyNotFoundException.
            if(type == RetractableDeviceType.Stem4Port && this.stem4RetractableDevice != null)
            {
                return true;
            }
            return false;
        }

        /// <inheritdoc />
        public IStem4RetractableDevice GetStem4()
        {
            return this.stem4RetractableDevice;
        }

        /// <inheritdoc />
        public IRetractableDevice this[RetractableDeviceType type]
        {
            get
            {
                // Returns the first match in collection order, so if two children report the same
                // type only the earlier one can be reached this way.
                foreach(IRetractableDevice retractableDevice in this.DeviceList)
                {
                    if(retractableDevice.DeviceType == type)
                    {
                        return retractableDevice;
                    }
                }
                throw new KeyNotFoundException("Device type " + type.ToString() + "was not found in the list of retractable devices.");
            }
        }

        #region private methods

        /// <summary>
        /// Create Stem4RetractableDevice if Stem4 is installed
        /// </summary>
        private void CreateStem4IfPresent()
        {
            // Uses a fixed object-model path that does not depend on the collection name given to
            // the constructor.
            var candidate = SalLogger.Create<Stem4RetractableDevice, IStem4RetractableDevice>(this.ga, "Instrument.Options.STEM4");
            if (((IIsAvailable)candidate).IsAvailable == true)
            {
                this.stem4RetractableDevice = candidate;
            }
        }
        #endregion
    }
}
