/*
 * Holds one acquired image and a text description, and registers as an owner of the current image
 * under an id unique to this instance, so replacing or clearing the image releases the previous
 * one. Subclasses raise ImageChanged through OnImageChanged; the concrete ImageData does this in
 * SetData after storing both values. ClearData and Dispose drop the image without raising the
 * event.
 */
using System;

using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;


namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>This class keeps specific acquired image and other optional related data, and notifies interested parties when image is set/cleared.</summary>
    public abstract class ImageData<TImageChangedEventArgs> : IImageDataContainer, IImageDataEvents<TImageChangedEventArgs>, IDisposable where TImageChangedEventArgs : CommunicateImageEventArgs
    {
        #region construction and destruction
        protected ImageData()
        {
            // The Guid keeps the owner id distinct for every instance, even when two containers
            // hold the same image.
            _imageOwnerId = $"_{GetType().Name}_{Guid.NewGuid()}";
        }
        #endregion

        #region public properties

        public MicroscopeImage Image
        {
            get => _image;
            protected set
            {
                // Reassigning the same image skips the release and re-add of ownership.
                if (_image == value) return;

                // Ownership of the outgoing image is released before the field changes.
                _image?.ReleaseOwner(_imageOwnerId);
                _image = value;
                _image?.AddOwner(_imageOwnerId);
            }
        }

        public string Description { get; protected set; }

        #endregion

        #region public methods

        public event EventHandler<TImageChangedEventArgs> ImageChanged;

        public override string ToString()
        {
            return $"{nameof(Image)}: {(Image != null ? Image.Name : "image is null")}; {nameof(Description)}: {Description}";
        }

        public void ClearData()
        {
            Image = null;
            Description = null;
        }

        #endregion

        #region protected methods

        protected virtual void OnImageChanged(TImageChangedEventArgs e)
        {
            ImageChanged?.Invoke(this, e);
        }

        #endregion

        #region Fields

        private readonly string _imageOwnerId;
        private MicroscopeImage _image;

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Repeated Dispose calls do nothing, so ownership is released only once.
            if (_disposed) return;

            Image = null;
            _disposed = true;
        }

        private bool _disposed;

        #endregion
    }

    public class ImageData : ImageData<CommunicateImageEventArgs>, IImageData
    {
        #region public methods

        public void SetData(MicroscopeImage image, string description)
        {
            Image = image;
            Description = description;
            // The event fires on every call, even when the image is null or unchanged.
            OnImageChanged(new CommunicateImageEventArgs(Image, Description));
        }

        #endregion
    }
}
