// Stand-in for the decision service client library's DecisionType enumeration (the members its callers name).
namespace DecisionService.Data.Enums
{
    public enum DecisionType
    {
        StageSettlingTime, AutofocusDefocus, Include, FoilHoleSelection, GridSquareSelection, IceThickness, FindFoilHoles
    }
}
