/*
 * Backs the dialog that collects a name and description for a new dataset and reports whether it
 * was confirmed or cancelled. The constructor proposes a default name numbered from the existing
 * count. Each command first runs the callback the caller supplied and only then sets Result, so
 * the callback runs while Result still holds its earlier value. Both commands can always execute.
 */
using System;

using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;

using Prism.Commands;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.ViewModels
{
    public sealed class DMPAddDatasetViewModel : ViewModelBase, INotification
    {
        public DMPAddDatasetViewModel(int numberOfDatasets)
        {
            // For numberOfDatasets 3 this yields the default dataset name followed by " (4)".
            Name = string.Format("{0} ({1})", Strings.string_DefaultDatasetName, numberOfDatasets + 1);

            OKCommand = new DelegateCommand(() =>
            {
                OKAction?.Invoke(this);
                Result = true;
            },
            () => { return true; });

            CancelCommand = new DelegateCommand(() =>
            {
                CancelAction?.Invoke(this);
                Result = false;
            },
            () => { return true; });
        }

        #region INotification

        public object Content { get; set; }

        #endregion

        #region entity details

        public string Title { get; set; } = Strings.string_Title_AddDataset;

        #endregion

        #region properties
        
        public string Name
        {
            get { return GetProperty<string>();  }
            set { SetProperty(value);  }
        }

        public string Description
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Null until a command runs; after that it is true for OK and false for Cancel.
        /// </summary>
        public bool? Result
        {
            get { return GetProperty<bool?>(); }
            private set { SetProperty(value); }
        }

        #endregion

        #region commands

        public DelegateCommand OKCommand { get; }

        public DelegateCommand CancelCommand { get; }

        #endregion

        #region actions

        public Action<DMPAddDatasetViewModel> OKAction { get; set; }

        public Action<DMPAddDatasetViewModel> CancelAction { get; set; }

        #endregion
    }
}
