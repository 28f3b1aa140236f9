// Stand-in for NeedleState of the outside Rendario.Common.Metadata library: the state of a gas injection needle or multi-gas nozzle.
namespace Rendario.Common.Metadata
{
    public enum NeedleState
    {
        Unknown,
        Undefined,
        NoControlAccess,
        Failure,
        Inserted,
        Retracted,
        Retracting,
        Changing,
        PreparedButNotInserted,
        Extended,
        RetractedNamedPositionIsReady,
        RetractedFreePositionIsReady,
        RetractingToNamedPosition,
        RetractingToFreePosition,
        InMaintenancePosition,
        ToMaintenancePosition,
        ReferencingShutter
    }
}
