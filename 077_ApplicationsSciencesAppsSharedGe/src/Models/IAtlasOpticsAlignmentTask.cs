namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows;
    using Applications.SciencesAppsShared.General.UserInterface.Constants;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;

    /// <summary>
    /// Interface for Atlas Optics Alignment task.
    /// </summary>
    public interface IAtlasOpticsAlignmentTask: INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when the status has been updated.
        /// </summary>
        event EventHandler StatusUpdated;

        /// <summary>
        /// Gets the alignment state
        /// </summary>
        UseCases.AtlasOpticsAlignment.AtlasOpticsAlignmentStatus State { get; }

        /// <summary>
        /// Gets a value whether the acquire command can be done.
        /// </summary>
        bool CanAcquire { get; }

        /// <summary>
        /// Gets a value whether the reset command can be done.
        /// </summary>
        bool CanReset { get; }

        /// <summary>
        /// Gets a value whether the accept command can be done.
        /// </summary>
        bool CanAccept { get; }

        /// <summary>
        /// Gets a value whether the stop command can be done.
        /// </summary>
        bool CanStop { get; }

        /// <summary>
        /// Gets the image.
        /// </summary>
        IImageDataModel Image { get; }
        
        /// <summary>
        /// Image shift point
        /// </summary>
        Point? ImageShiftPoint { get; set; }

        /// <summary>
        /// Acquires an image.
        /// </summary>
        Task Acquire();

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();

        /// <summary>
        /// Accepts this instance.
        /// </summary>
        void Accept();

        /// <summary>
        /// Stops this instance.
        /// </summary>
        void Stop();
    }
}
