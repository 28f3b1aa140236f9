namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Image lists kept by image description: each description selects its own list.
    /// </summary>
    public interface IMultiplexedImageListIterator
    {
        bool Contains(object imageDescription);

        IImageListIterator Select(object imageDescription);
    }
}
