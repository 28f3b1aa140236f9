namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Steps through a list of image names.
    /// </summary>
    public interface IImageListIterator
    {
        int Count { get; }

        int CurrentIndex { get; }

        string Current { get; }

        string Previous();

        string Next();

        void Reset();
    }
}
