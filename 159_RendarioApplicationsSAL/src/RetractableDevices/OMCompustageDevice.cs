using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Compustage retractable device.
    /// </summary>
    internal class OMCompustageDevice : ObjectModelObject
    {
        /// <summary>
        /// Maps stage axis flags to compustage coordinate flags; axes absent from this table are
        /// dropped by ToServerCompustageAxisMask.
        /// </summary>
        private static Dictionary<StageAxisMask, CoordinateMask> stageAxisMaskToCompustageAxesMask = new Dictionary<StageAxisMask, CoordinateMask>
        {
            {StageAxisMask.X, CoordinateMask.Coordinate1},
            {StageAxisMask.Y, CoordinateMask.Coordinate2},
            {StageAxisMask.Z, CoordinateMask.Coordinate3},
            {StageAxisMask.Alpha, CoordinateMask.Coordinate4},
            {StageAxisMask.Beta, CoordinateMask.Coordinate5}
        };

        /// <summary>
        /// Covers the same five coordinates as the table, so IsHomed requires exactly those axes to
        /// be homed.
        /// </summary>
        private CoordinateMask allAxes = CoordinateMask.Coordinate1 | CoordinateMask.Coordinate2 | CoordinateMask.Coordinate3 | CoordinateMask.Coordinate4 | CoordinateMask.Coordinate5;
        /// <summary>
        /// Initializes a new instance of the <see cref="OMCompustageDevice"/> class.
        /// </summary>
        public OMCompustageDevice(ISessionInformation sessionInformation, string objectModelObjectName)
            : base (sessionInformation, objectModelObjectName)
        {

        }
        /// <summary>
        /// Execute a homing to all the Compustage axis
        /// </summary>
        public void Home()
        {
            CoordinateMask mask = ToServerCompustageAxisMask(StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.Alpha | StageAxisMask.Beta);
            CompustageDevice.HomeAxes(mask);
        }

        private ICompustageDevice CompustageDevice => (ICompustageDevice)OMObject;
        /// <summary>
        /// Check if the compustage could be used, by checking that all five axis are homed
        /// </summary>
        /// <returns>whether the compustage is homed or not</returns>
        public bool IsHomed()
        {
            CoordinateMask normalState = CompustageDevice.GetHomedAxes();
            // Extra bits in the homed mask are ignored. Example: homed Coordinate1 to 4 only gives
            // false; all five gives true.
            bool returnCode = (normalState & allAxes) == allAxes;

            return returnCode;
        }

        public static CoordinateMask ToServerCompustageAxisMask(StageAxisMask stageAxisMask)
        {
            var result = CoordinateMask.None;
            foreach (var pair in stageAxisMaskToCompustageAxesMask)
            {
                var stageAxis = pair.Key;
                var compustageAxis = pair.Value;
                // Each set stage flag adds its coordinate. Example: X | Z gives Coordinate1 |
                // Coordinate3; None gives None.
                if ((stageAxisMask & stageAxis) != 0)
                    result |= compustageAxis;
            }
            return result;
        }
    }
}
