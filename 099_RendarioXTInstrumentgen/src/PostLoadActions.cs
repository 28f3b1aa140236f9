/*
 * Each non-zero member is a distinct bit, so actions combine by OR: SwitchBeamsOn |
 * MoveToDefaultPosition gives 3, and None is 0.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    public enum PostLoadActions
    {
        
        PostLoadActions_PostLoadNone = 0,
        
        PostLoadActions_PostLoadSwitchBeamsOn = 1,
        
        PostLoadActions_PostLoadMoveToDefaultPosition = 2,
        
        PostLoadActions_PostLoadMoveToDefaultEucentricZ = 4,
        
        PostLoadActions_PostLoadMoveToDefaultOrientation = 8,
        
        PostLoadActions_PostLoadMoveToFirstPositionInFile = 16,
    }
}
