using Applications.SciencesAppsShared.Types.Sessions;
using Rendario.Applications.Common.Types;
using System.ComponentModel;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// Settings for one acquisition session, observable for binding.
    /// </summary>
    public interface IApplicationSessionDataModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the image file format (JPEG or TIFF).
        /// </summary>
        ImageFileFormat TypeOfOutputImage { get; set; }

        /// <summary>
        /// Sets the output folder for the microscope pictures.
        /// </summary>
        string OutputFolder { get; set; }

        /// <summary>
        /// Sets whether we will start the new session or not.
        /// </summary>
        SessionStatus SessionStatus { get; set; }

        /// <summary>
        /// Sets the name of the new sesison.
        /// </summary>
        string SessionName { get; set; }

        /// <summary>
        /// Sets whether we will allow session name change or not.
        /// </summary>
        bool AllowSessionNameChange { get; set; }

        /// <summary>
        /// Sets whether we use the default storage folder or not.
        /// </summary>
        bool IsDefaultStorageFolder { get; set; }

        /// <summary>
        /// Gets whether the email notification is enabled or not.
        /// </summary>
        bool EmailNotificationEnabled { get; }

        /// <summary>
        /// A semicolon separated list of email recipients for notifications
        /// </summary>
        string RecipientsEmailList { get; set; }
    }
}
