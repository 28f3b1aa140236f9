/*
 * Wraps the object-model compustage device for homing. Stage axes are translated to the server's
 * coordinate bits through a fixed table, in which tilt and rotation become Theta and Omega. Home
 * sends the translated AllUsable mask, while IsHomed asks the server which axes are homed and
 * compares the answer against all five mapped bits.
 */
using System.Collections.Generic;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Instrument = Rendario.XT.Instrument;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class OMCompustageDevice : ObjectModelObject
    {
        public OMCompustageDevice(ISessionInformation sessionInformation, string objectModelObjectName)
            : base(sessionInformation, objectModelObjectName)
        {
        }

        private static Dictionary<StageAxisMask, Instrument.gen.CoordinateMask> stageAxisMaskToCompustageAxesMask = new Dictionary<StageAxisMask, Instrument.gen.CoordinateMask>
        {
            {StageAxisMask.X, Instrument.gen.CoordinateMask.X},
            {StageAxisMask.Y, Instrument.gen.CoordinateMask.Y},
            {StageAxisMask.Z, Instrument.gen.CoordinateMask.Z},
            {StageAxisMask.Tilt, Instrument.gen.CoordinateMask.Theta},
            {StageAxisMask.Rotation, Instrument.gen.CoordinateMask.Omega}
        };

        /// <summary>
        /// Used only by IsHomed, which therefore requires X, Y, Z, Theta and Omega to be homed
        /// whatever mask Home sent.
        /// </summary>
        Instrument.gen.CoordinateMask allAxes = Instrument.gen.CoordinateMask.X | Instrument.gen.CoordinateMask.Y | Instrument.gen.CoordinateMask.Z | Instrument.gen.CoordinateMask.Theta | Instrument.gen.CoordinateMask.Omega;

        public void Home()
        {
            Instrument.gen.CoordinateMask serverMask = ToServerCompustageAxisMask(StageAxisMask.AllUsable);
            CompustageDevice.HomeAxes(serverMask);
        }

        private Instrument.gen.ICompustageDevice CompustageDevice
        {
            get
            {
                // The cast throws InvalidCastException if the object-model object is not a
                // compustage device.
                return (Instrument.gen.ICompustageDevice)OMObject;
            }
        }

        public bool IsHomed()
        {
            return (CompustageDevice.GetHomedAxes() & allAxes) == allAxes;
        }

        /// <summary>
        /// Bits are ORed in for each matching table entry. For example, X | Tilt yields
        /// CoordinateMask.X | Theta, and a mask that shares no bits with the table yields zero.
        /// </summary>
        public static Instrument.gen.CoordinateMask ToServerCompustageAxisMask(StageAxisMask stageAxisMask)
        {
            var mask = (Instrument.gen.CoordinateMask)0;
            foreach (var mapping in stageAxisMaskToCompustageAxesMask)
            {
                var axis = mapping.Key;
                var compustageAxis = mapping.Value;
                if ((stageAxisMask & axis) != 0)
                {
                    mask |= compustageAxis;
                }
            }
            return mask;
        }
    }

}
