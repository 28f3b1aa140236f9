// Stand-in for the decision service client library's Run: the acquisition run a sink reports on.
namespace DecisionService.Data.Models
{
    public class Run
    {
    }
}
