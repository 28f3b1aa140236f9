// Stand-in for Memento of the outside Rendario common library: the state of an acquisition as named entries.
namespace Rendario
{
    public class Memento
    {
        public Memento()
            : this(new MementoItemCollection())
        {
        }

        public Memento(MementoItemCollection items)
        {
            Items = items;
        }

        public MementoItemCollection Items { get; }
    }
}
