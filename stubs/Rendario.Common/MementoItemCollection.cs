// Stand-in for MementoItemCollection of the outside Rendario common library: the top section of a memento, as serialized to XML.
namespace Rendario
{
    public class MementoItemCollection : MementoItemSection
    {
    }
}
