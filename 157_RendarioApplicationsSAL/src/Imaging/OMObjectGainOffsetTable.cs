/*
 * Wraps a gain-offset table object of the object model by name; apart from the base wrapper it
 * adds only a get-only IsAvailable override.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    class OMObjectGainOffsetTable : ObjectModelObject, IIsAvailable
    {
        public override bool IsAvailable { get; }

        public OMObjectGainOffsetTable(ISessionInformation sessionInfo, string gainOffsetTableObjectName)
            : base(sessionInfo, gainOffsetTableObjectName)
        {
        }
    }
}
