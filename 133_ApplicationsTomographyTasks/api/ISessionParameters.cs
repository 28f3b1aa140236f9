// Added: the parameters of an acquisition session, written from its callers.
using System.Collections.Generic;
using Applications.Tomography.Datamodel;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;

namespace Applications.Tomography.Tasks.Data
{
    /// <summary>
    /// SessionName, SessionId and DoseFractionsFormat have the same types as the arguments that
    /// IImageOffloader.OffloadFile takes for each offloaded file, and BatchMode matches the isBatch
    /// flag of the acquisition e-mail.
    /// </summary>
    public interface ISessionParameters
    {
        string SessionId { get; }
        string SessionName { get; }
        bool BatchMode { get; }
        bool HelicalMode { get; }
        bool IsMultigridSession { get; }
        SpecimenType SpecimenType { get; }
        DoseFractionsFormat DoseFractionsFormat { get; }
        /// <summary>
        /// EmailRecipientsList is one string, the same form as the recipientsList that
        /// ITomoAcquisitionEmailHelper.SendAcquisitionEmail takes.
        /// </summary>
        bool SendEmailNotification { get; }
        string EmailRecipientsList { get; }
        IDMPSession DMPSession { get; }
    }
}
