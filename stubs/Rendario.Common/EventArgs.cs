// Stand-in for Rendario.EventArgs<T> of the outside Rendario common library: event data that carries one value.
namespace Rendario
{
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
