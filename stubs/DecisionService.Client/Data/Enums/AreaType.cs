// Stand-in for the decision service client library's AreaType enumeration (the members its callers name).
namespace DecisionService.Data.Enums
{
    public enum AreaType
    {
        
    }
}
