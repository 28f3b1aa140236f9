// Added: the annotation of a batch position on an image, written from its callers (the annotation extensions).
using System.Collections.Generic;
using Applications.Tomography.UserInterfaceWpf.ViewModels;
using Prism.Mvvm;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    /// <summary>
    /// Wraps one batch position together with its list of template area annotation view models, and
    /// adds a bindable selection flag of its own.
    /// </summary>
    public class BatchPositionAnnotationDataModel : BindableBase
    {
        private bool _isSelected;

        public BatchPositionAnnotationDataModel(IBatchPositionDataModel sourceDataModel, IReadOnlyList<TemplateAreaAnnotationViewModel> templateAreas)
        {
            SourceDataModel = sourceDataModel;
            TemplateAreas = templateAreas;
        }

        public IBatchPositionDataModel SourceDataModel { get; }

        public IReadOnlyList<TemplateAreaAnnotationViewModel> TemplateAreas { get; }

        public bool IsSelected
        {
            get => _isSelected;
            // SetProperty raises PropertyChanged only when the value actually changes, so
            // assigning the same flag again stays silent.
            set => SetProperty(ref _isSelected, value);
        }
    }
}
