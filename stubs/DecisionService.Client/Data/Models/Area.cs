// Stand-in for the decision service client library's Area: an area registered for a session.
namespace DecisionService.Data.Models
{
    public class Area
    {
    }
}
