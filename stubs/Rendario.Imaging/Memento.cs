// Stand-in for Memento of the outside Rendario imaging library: the state of an acquisition as named entries.
namespace Rendario.Imaging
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
