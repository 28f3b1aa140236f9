// Stand-in for EventArgs<T> of the outside Rendario.EventArgs namespace, which callers outside the Rendario namespace reach by a using line.
namespace Rendario.EventArgs
{
    public class EventArgs<T> : Rendario.EventArgs<T>
    {
        public EventArgs(T data) : base(data)
        {
        }
    }
}
