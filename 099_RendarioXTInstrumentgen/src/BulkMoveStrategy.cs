/*
 * The two members have explicit values starting at 1, so a default-initialized variable holds 0,
 * which names no member.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    public enum BulkMoveStrategy {
        
        StandardMove = 1,
        
        SafeStageMove = 2,
    }
}
