// Stands in for the Maps host's stage position type; plug-ins only pass it on.
namespace Rendario.Applications.Perseus.Base.Types
{
    public class Position
    {
    }
}
