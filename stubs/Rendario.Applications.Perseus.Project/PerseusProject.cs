// Stands in for the Maps host's project: the folder it is kept in and its layers.
using System.Collections.ObjectModel;

namespace Rendario.Applications.Perseus.Project
{
    public class PerseusProject
    {
        public PerseusProject(string fileSystemLocation)
        {
            FileSystemLocation = fileSystemLocation;
        }

        public string FileSystemLocation { get; }

        public ObservableCollection<Layer> Layers { get; } = new ObservableCollection<Layer>();

        /// <summary>Removes the layer from the project, which destroys it.</summary>
        public void RemoveLayer(Layer layer)
        {
            if (Layers.Remove(layer))
                layer.Destroy();
        }
    }
}
