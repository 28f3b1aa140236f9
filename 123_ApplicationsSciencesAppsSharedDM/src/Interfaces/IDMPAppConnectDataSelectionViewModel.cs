using System;
using System.Collections.Generic;
using DmpLibraryAthenaAppConnect;
using Prism.Interactivity.InteractionRequest;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Windows;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    /// <summary>
    /// Contract for the online dataset selection window driven by the AppConnect library. As an
    /// INotification it can be raised as interaction request content. The window reports back
    /// through DatasetSelectionWindowResult with the user's selection, a status and a bool result.
    /// </summary>
    public interface IDMPAppConnectDataSelectionViewModel : IDMPDataSelectionViewModel, INotification
    {
        /// <summary>
        /// Supplies window parameters for the selection window. The Uri, tokens and type name lists
        /// below are inputs the library needs before the window opens; SessionName is shown for the
        /// active session.
        /// </summary>
        IWindowParametersService WindowParametersService { get; }

        /// <summary>
        ///    Gets the DMP endpoint URI.
        /// </summary>
        Uri DMPUri { get; }

        /// <param name="userSelection">The user's selection.</param>
        /// <param name="status">The acquisition status.</param>
        void DatasetSelectionWindowResult(DmpLibraryAthenaAppConnect.Models.Selection userSelection, Status status, bool result);

        /// <summary>
        ///    Gets a value that specifies the DMP instance tokens.
        /// </summary>
        ITokens Tokens { get; }

        /// <summary>
        ///    Gets an enumerable of the instantiable element type names.
        /// </summary>
        IReadOnlyCollection<string> InstantiableElementsTypeNames { get; }

        /// <summary>
        ///    Gets an enumerable of the selectable element type names.
        /// </summary>
        IReadOnlyCollection<string> SelectableElementTypeNames { get; }
        
        /// <summary>
        ///    Gets an enumerable of the recent element type names.
        /// </summary>
        IReadOnlyCollection<string> RecentElementTypeNames { get; }

        /// <summary>
        ///    Gets a value that specifies the DMP objects that were previously selected by the user
        ///    It turns out to be the object that the library is searching for.
        ///    This is why it must be considered as last selection and not recent selection.
        /// </summary>
        DmpLibraryAthenaAppConnect.Models.Selection LastSelection { get; }

        /// <summary>
        ///    Gets a value that specifies the active session's name.
        /// </summary>
        string SessionName { get; }
    }
}
