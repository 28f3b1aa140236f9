/*
 * Exposes the server's patterning settings object through SAL types; here that is which ion beam
 * current type is used. Each access casts the object-model object to IPatterningSettingsEx and
 * maps between the SAL enum and the server enum.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.ViewServer.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal class PatternSettings : ObjectModelObject, IPatternSettings
    {
        /// <summary>
        /// The cast is done on every access, so no typed server reference is kept in this class.
        /// </summary>
        private IPatterningSettingsEx PatterningSettings => (IPatterningSettingsEx)OMObject;

        public PatternSettings(ISessionInformation session, string objectName)
            : base(session, objectName)
        {
        }

        public UsedBeamCurrentType UsedIonBeamCurrentType
        {
            get => ConvertToSal(PatterningSettings.UsedIonBeamCurrentType);
            set => PatterningSettings.UsedIonBeamCurrentType = ConvertToServer(value);
        }

        #region private methods

        /// <summary>
        /// Maps the two known values. Any other value throws ArgumentException rather than falling
        /// back to a default.
        /// </summary>
        private static enUsedBeamCurrentType ConvertToServer(UsedBeamCurrentType salType)
        {
            return salType switch
            {
                UsedBeamCurrentType.Requested => enUsedBeamCurrentType.enUsedBeamCurrentType_REQUESTED,
                UsedBeamCurrentType.Real => enUsedBeamCurrentType.enUsedBeamCurrentType_REAL,
                _ => throw new System.ArgumentException("Unknown UsedBeamCurrentType: " + salType.ToString()),
            };
        }

        /// <summary>
        /// The inverse mapping. An unmapped server value makes the getter throw instead of
        /// guessing.
        /// </summary>
        private static UsedBeamCurrentType ConvertToSal(enUsedBeamCurrentType serverType)
        {
            return serverType switch
            {
                enUsedBeamCurrentType.enUsedBeamCurrentType_REQUESTED => UsedBeamCurrentType.Requested,
                enUsedBeamCurrentType.enUsedBeamCurrentType_REAL => UsedBeamCurrentType.Real,
                _ => throw new System.ArgumentException("Unknown enUsedBeamCurrentType: " + serverType.ToString()),
            };
        }
        #endregion
    }
}
