// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL
{
    /// <summary>How an automatic beam function (focus, stigmation, contrast and brightness) is started.</summary>
    public class BeamActionStartSettings
    {
        public BeamType BeamType { get; set; }

        /// <summary>Whether a failure is thrown to the caller rather than only logged.</summary>
        public bool ThrowOnException { get; set; }

        /// <summary>The grey levels that auto contrast and brightness aim at; null: its defaults.</summary>
        public BlackWhiteTarget BlackWhiteTarget { get; set; }
    }
}
