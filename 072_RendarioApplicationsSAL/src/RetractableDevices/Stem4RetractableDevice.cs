/*
 * STEM4 retractable device for systems that do not support it. IsAvailable always returns false,
 * and every other member throws NotImplementedException with the same "not supported" message.
 * RetractableDeviceManager creates it under Stem4ObjectName and keeps it only if its availability
 * check reads true. So when the manager reaches this IsAvailable, it keeps no reference: GetStem4
 * returns null and Contains(Stem4) depends only on the device list.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    public class Stem4RetractableDevice : IStem4RetractableDevice, IIsAvailable
    {
        /// <summary>
        /// The name of the OM object for retractable STEM4 detector.
        /// </summary>
        public const string Stem4ObjectName = "Instrument.Options.STEM4";

        /// <summary>
        /// Both arguments are ignored; the object holds no session state and makes no platform
        /// calls.
        /// </summary>
        public Stem4RetractableDevice(ISessionInformation sessionInfo, string objectName)
        {
            // empty stem4
        }

        /// <summary>
        /// Like every capability and hint member below, reading this throws, so callers must check
        /// IsAvailable first.
        /// </summary>
        public IActualValue<bool> CanInsertToInLens
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public IActualValue<bool> CanInsertToStandard
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public IActualValue<bool> CanRetract
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public string InsertToInLensHint
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public string InsertToStandardHint
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public string RetractHint
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        public IActualValue<Stem4RetractableDeviceState> State
        {
            get
            {
                throw new NotImplementedException("Retractable Stem4 is not supported on this system.");
            }
        }

        /// <summary>
        /// Throws for every position, as does Retract below.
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
        /// Fixed false is what makes RetractableDeviceManager drop this instance, so callers going
        /// through the manager get null from GetStem4 instead of reaching the throwing members.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }
    }
}
