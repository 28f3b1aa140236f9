// Stand-in for the decision service client library's GridType enumeration (the members its callers name).
namespace DecisionService.Data.Enums
{
    public enum GridType
    {
        
    }
}
