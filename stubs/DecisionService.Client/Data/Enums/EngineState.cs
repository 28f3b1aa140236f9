// Stand-in for the decision service client library's EngineState enumeration (the members its callers name).
namespace DecisionService.Data.Enums
{
    public enum EngineState
    {
        
    }
}
