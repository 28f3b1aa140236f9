// Added: a template area of a position being defined, written from its callers (batch positions data access, data grids, directory helper extensions).
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Prism.Mvvm;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public class PositionTemplateAreaModel : BindableBase, IPositionTemplateAreaModel
    {
        private string _comment;
        private double _defocus;

        public PositionTemplateAreaModel(TemplateAreaTypeCommon areaType, string name, Vector referenceVector)
        {
            AreaType = areaType;
            Name = name;
            ReferenceVector = referenceVector;
        }

        public TemplateAreaTypeCommon AreaType { get; }

        public Vector ReferenceVector { get; }

        public string Name { get; }

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public double Defocus
        {
            get => _defocus;
            set => SetProperty(ref _defocus, value);
        }
    }
}
