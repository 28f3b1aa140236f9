namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.Threading.Tasks;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Task responsible for getting and viewing ImageFilterSettings data
    /// </summary>
    public interface IImageFiltersSettingsTask
    {
        /// <summary>
        /// Used when the instrument lock state changes
        /// </summary>
        event EventHandler<bool> InstrumentLockStateChanged;

        /// <summary>
        /// Model responsible for the data associated with the left preview image
        /// </summary>
        IImageDataModel LeftTopImageDataModel { get; }

        /// <summary>
        /// Model responsible for the data associated with the right preview image
        /// </summary>
        IImageDataModel RightTopImageDataModel { get; }

        /// <summary>
        /// Model responsible for the data associated with cross correlation results which do not take into account optical settings
        /// </summary>
        ICrossCorrelationImageDataModel CcUnfilteredImageDataModel { get; }

        /// <summary>
        /// Model responsible for the data associated with cross correlation results which take into account optical settings
        /// </summary>
        ICrossCorrelationImageDataModel CcFilteredImageDataModel { get; }

        /// <summary>
        /// Acquires the first image.
        /// </summary>
        Task AcquireFirstImageAsync();

        /// <summary>
        /// Acquires the second image.
        /// </summary>
        Task AcquireSecondImageAsync();

        /// <summary>
        /// Resets all images.
        /// </summary>
        void ResetAllImages();

        /// <summary>
        /// Compares both currently acquired images.
        /// </summary>
        Task CompareImagesAsync();
        
        /// <summary>
        /// Import the image comparison settings.
        /// </summary>
        /// <param name="filepath">File path of the settings</param>
        void ImportSettings(string filepath);

        /// <summary>
        /// Export the image comparison settings.
        /// </summary>
        /// <param name="filepath">File path of the settings</param>
        void ExportSettings(string filepath);
    }
}
