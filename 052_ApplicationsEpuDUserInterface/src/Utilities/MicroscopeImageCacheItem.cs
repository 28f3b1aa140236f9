namespace Applications.EpuD.UserInterface.Utilities
{
    using Rendario.SharedObjects;

    /// <summary>
    ///     Provides information for a minimum set of microscope images with the latest
    ///     images acquired.
    /// </summary>
    public class MicroscopeImageCacheItem
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MicroscopeImageCacheItem" /> class.
        /// </summary>
        /// <param name="path">Represents the file path of a mic image</param>
        /// <param name="frames">Represents the index of the frame within a mic image file</param>
        public MicroscopeImageCacheItem(string path, int frames)
        {
            // frames holds one zero-based frame index within the file at path. The item starts
            // without an image, and IsImageCached turns true once Image is assigned.
            Path = path;
            Frame = frames;
        }

        /// <summary>
        ///     Gets or sets the path to the microscope image.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        ///     Gets or sets the index of the frame this cache represents.
        /// </summary>
        public int Frame { get; set; }

        /// <summary>
        ///     Gets or sets the microscope image.
        /// </summary>
        public MicroscopeImage Image { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this instance caches a microscope image.
        /// </summary>
        public bool IsImageCached => Image != null;
    }
}
