// Stands in for GridNode of the outside image-analysis library (Rendario.Imaging.RIA): a grid node that its node finder reports.
namespace Rendario.Imaging.RIA
{
    public class GridNode
    {
    }
}
