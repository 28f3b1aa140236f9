// Added: a template area drawn on an image, written from its callers (the batch position annotation extensions).
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Prism.Mvvm;

namespace Applications.Tomography.UserInterfaceWpf.ViewModels
{
    public class TemplateAreaAnnotationViewModel : BindableBase
    {
        private bool _isVisible;

        public TemplateAreaAnnotationViewModel(ITemplateAreaDataModel model)
        {
            Model = model;
        }

        public ITemplateAreaDataModel Model { get; }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
    }
}
