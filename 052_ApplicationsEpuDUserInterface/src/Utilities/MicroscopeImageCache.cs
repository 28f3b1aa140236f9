/*
 * Builds an in-memory index of the image frames in one folder, split by projector mode, and loads
 * each frame's pixels only when it is first requested. SetImageFolder checks that the folder
 * exists, resets the cache and adds one entry per frame of every .mrc and .img file, choosing the
 * mode from the file name. GetImage then reads and recodes a frame on a background task and keeps
 * the result on its entry. NumberOfImages and GetImage index into _cache directly, so
 * SetImageFolder or ClearCache must run first. Dispose releases every loaded image.
 */
namespace Applications.EpuD.UserInterface.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using Applications.EpuD.Datamodel;
    using Applications.EpuD.UseCases.Interfaces;
    using Applications.SciencesAppsShared.Infrastructure.Common;
    using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
    using Applications.SciencesAppsShared.Types.Helpers;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Types;
    using ImageFileFormat = Rendario.Applications.Common.Omp.Interface.ImageFileFormat;
    using Rendario.SharedObjects;

    /// <summary>
    ///     Provides microscope image caching functionality for the last microscope images acquired
    ///     during an EPU session.
    /// </summary>
    public sealed class MicroscopeImageCache : IMicroscopeImageCache
    {
        private readonly ICameraRecodingService _cameraRecodingService;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IMicroscopeImageReaderFactory _microscopeImageReaderFactory;
        private readonly IRecodingService _recodingService;
        /// <summary>
        /// Null until ClearCache runs, and null again after Dispose. Once built, it always holds
        /// both the Imaging and Diffraction keys.
        /// </summary>
        private Dictionary<ProjectorMode, IList<MicroscopeImageCacheItem>> _cache;
        private IEnumerable<string> _fileNames;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MicroscopeImageCache" /> class.
        /// </summary>
        /// <param name="directoryHelper">Provides functionalities used for reading information from a folder</param>
        /// <param name="microscopeImageReaderFactory">Provides functionalities for reading image from a microscope image file</param>
        /// <param name="cameraRecodingService">Provides functionalities used for recoding camera images</param>
        /// <param name="recodingService">
        ///     Provides functionalities for converting a hardware image into an image that can be
        ///     visualized
        /// </param>
        public MicroscopeImageCache(
            IDirectoryHelper directoryHelper,
            IMicroscopeImageReaderFactory microscopeImageReaderFactory,
            ICameraRecodingService cameraRecodingService,
            IRecodingService recodingService)
        {
            _directoryHelper = directoryHelper;
            _microscopeImageReaderFactory = microscopeImageReaderFactory;
            _cameraRecodingService = cameraRecodingService;
            _recodingService = recodingService;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public IEnumerable<string> CachedDiffractionImageFileNames
        {
            get => _fileNames;
            private set => this.SetProperty(PropertyChanged, ref _fileNames, value, nameof(CachedDiffractionImageFileNames));
        }

        /// <inheritdoc />
        public void SetImageFolder(string path)
        {
            // Runs before ClearCache, so a folder that does not exist throws ArgumentException and
            // leaves the current cache untouched.
            ThrowIfPathIsNotValid(path);
            ClearCache();
            foreach (var file in GetImagesFileNames(path))
            {
                var reader = _microscopeImageReaderFactory.Create(file);
                var numberOfImages = reader.NumberOfImagesInFile();
                var projectorMode = GetImageProjectorModeFromFileName(file);
                for (var i = 0; i < numberOfImages; i++)
                {
                    // Each frame gets its own entry. For example, a file holding 3 images adds
                    // (file, 0), (file, 1) and (file, 2) to its mode's list.
                    _cache[projectorMode].Add(new MicroscopeImageCacheItem(file, i));
                }
            }

            // The path is repeated once per frame, so a 3-frame diffraction file appears 3 times.
            // Select is deferred, so the sequence reads the list when it is enumerated.
            CachedDiffractionImageFileNames = _cache[ProjectorMode.Diffraction].Select(s => s.Path);
        }

        /// <inheritdoc />
        public void ClearCache()
        {
            ResetMicroscopeImages();
            // Both mode lists are created empty, so NumberOfImages returns 0 rather than throwing
            // after a clear.
            _cache = new Dictionary<ProjectorMode, IList<MicroscopeImageCacheItem>>
            {
                [ProjectorMode.Imaging] = new List<MicroscopeImageCacheItem>(),
                [ProjectorMode.Diffraction] = new List<MicroscopeImageCacheItem>()
            };
        }

        /// <inheritdoc />
        public async Task<MicroscopeImage> GetImage(int index, ProjectorMode projectorMode)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The upper bound comes from the current list for the mode, so valid indexes run from
            // 0 to Count - 1.
            if (index >= NumberOfImages(projectorMode))
            {
                throw new ArgumentOutOfRangeException();
            }

            var cacheItem = _cache[projectorMode][index];
            if (!cacheItem.IsImageCached)
            {
                // The frame is read off the calling thread. CacheImage assigns Image, so later
                // calls for the same index return the stored image without reading again.
                await CacheImage(cacheItem);
            }

            return cacheItem.Image;
        }

        /// <inheritdoc />
        public int NumberOfImages(ProjectorMode projectorMode)
        {
            return _cache[projectorMode].Count;
        }

        /// <inheritdoc />
        public bool CheckAvailability(ProjectorMode projectorMode)
        {
            // Returns false when the cache has been reset to null by Dispose and not rebuilt.
            if (_cache?[projectorMode] == null)
            {
                return false;
            }

            return _cache[projectorMode].Any();
        }

        private Task CacheImage(MicroscopeImageCacheItem cacheItem)
        {
            return Task.Run(() =>
            {
                var reader = _microscopeImageReaderFactory.Create(cacheItem.Path);
                var image = reader.LoadImage(cacheItem.Frame);

                // A raw image that is already UInt16 is kept as it is. Any other format is
                // replaced by the recoding service's output before the image is stored.
                if (_cameraRecodingService.IsUInt16(image.RawImage))
                {
                    cacheItem.Image = image;
                    return;
                }

                var convertedRawImageData = _recodingService.RecodeImage(image.RawImage);
                image.RawImage = convertedRawImageData;

                cacheItem.Image = image;
            });
        }

        private void ResetMicroscopeImages()
        {
            if (_cache == null)
            {
                return;
            }

            // Disposes only the frames that have been loaded, across both modes.
            foreach (var cacheItem in
                _cache.Where(c => c.Value != null).SelectMany(c => c.Value))
            {
                cacheItem.Image?.Dispose();
            }

            _cache = null;
        }

        private IEnumerable<string> GetImagesFileNames(string path)
        {
            var fileNames = new List<string>();
            // All .mrc files are added before all .img files. This order sets the frame indexes
            // within each mode.
            fileNames.AddRange(
                _directoryHelper.FileNames(
                    path,
                    GetFileExtension(ImageFileFormat.Mrc)));

            fileNames.AddRange(
                _directoryHelper.FileNames(
                    path,
                    GetFileExtension(ImageFileFormat.Img)));

            return fileNames;
        }

        private static ProjectorMode GetImageProjectorModeFromFileName(string filePath)
        {
            // The match is case-insensitive and can occur anywhere in the full path.
            // "grid_Preview.img" is classed as Imaging, while "grid.mrc" is classed as
            // Diffraction.
            const string previewPattern = ".+_preview\\.";
            var regex = new Regex(previewPattern, RegexOptions.IgnoreCase);

            return regex.IsMatch(filePath) ? ProjectorMode.Imaging : ProjectorMode.Diffraction;
        }

        private static string GetFileExtension(ImageFileFormat imageFileFormat)
        {
            // Any other format uses its lower-case enum name, so Mrc gives "*.mrc".
            return imageFileFormat == ImageFileFormat.Img
                ? "*.img"
                : "*." + imageFileFormat.ToString().ToLower();
        }

        private void ThrowIfPathIsNotValid(string path)
        {
            if (!_directoryHelper.DirectoryExists(path))
            {
                throw new ArgumentException("Could not find the specified folder: " + path);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            ResetMicroscopeImages();
        }
    }
}
