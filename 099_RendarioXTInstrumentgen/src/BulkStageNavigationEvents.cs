/*
 * Event identifiers with explicit values. Native senders and managed receivers both use these
 * numbers, so renumbering a member would break dispatch.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    public enum BulkStageNavigationEvents {
        
        event_BulkStage_LinkingStateChanged = 273,
        
        event_BulkStage_LinkingAllowed = 274,
    }
}
