/*
 * Gives read/write access to the server's used ion beam current type. Every get and set goes
 * straight to the server settings object held by the base class, translating between the SAL enum
 * and the server enum in each direction.
 */
using System;
using Common;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternSettings : ObjectModelObject, IPatternSettings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">Session information</param>
        /// <param name="objectName">XT object name</param>
        public PatternSettings(ISessionInformation session, string objectName) : base(session, objectName)
        {
        }

        /// <summary>
        /// Nothing is cached: each get reads from the server and each set writes to it.
        /// </summary>
        public UsedBeamCurrentType UsedIonBeamCurrentType
        {
            get
            {
                return ConvertToSal(PatterningSettings.UsedIonBeamCurrentType);
            }
            set
            {
                PatterningSettings.UsedIonBeamCurrentType = ConvertToServer(value);
            }
        }

        /// <summary>
        /// Maps CondenserBeamCurrent and IrisBeamCurrent to their server values. Any other value
        /// throws ArgumentException before anything is written.
        /// </summary>
        private static SDBPATTERNEXLIBLib.enUsedBeamCurrentType ConvertToServer(UsedBeamCurrentType salType)
        {
            SDBPATTERNEXLIBLib.enUsedBeamCurrentType ret;
            switch (salType)
            {
                case UsedBeamCurrentType.CondenserBeamCurrent:
                    ret = SDBPATTERNEXLIBLib.enUsedBeamCurrentType.dbUsesCondenserBeamCurrent;
                    break;
                case UsedBeamCurrentType.IrisBeamCurrent:
                    ret = SDBPATTERNEXLIBLib.enUsedBeamCurrentType.dbUsesIrisBeamCurrent;
                    break;
                default:
                    throw new ArgumentException("Unknown UsedBeamCurrentType: " + salType.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Inverse of ConvertToServer. An unmapped server value makes the getter throw
        /// ArgumentException.
        /// </summary>
        private static UsedBeamCurrentType ConvertToSal(SDBPATTERNEXLIBLib.enUsedBeamCurrentType serverType)
        {
            UsedBeamCurrentType ret;
            switch (serverType)
            {
                case SDBPATTERNEXLIBLib.enUsedBeamCurrentType.dbUsesCondenserBeamCurrent:
                    ret = UsedBeamCurrentType.CondenserBeamCurrent;
                    break;
                case SDBPATTERNEXLIBLib.enUsedBeamCurrentType.dbUsesIrisBeamCurrent:
                    ret = UsedBeamCurrentType.IrisBeamCurrent;
                    break;
                default:
                    throw new ArgumentException("Unknown enUsedBeamCurrentType: " + serverType.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Casts the base class's OMObject on every access, so the object passed to the constructor
        /// must support IPatterningSettingsEx.
        /// </summary>
        private SDBPATTERNEXLIBLib.IPatterningSettingsEx PatterningSettings
        {
            get
            {
                return (SDBPATTERNEXLIBLib.IPatterningSettingsEx)this.OMObject;
            }
        }
    }
}
