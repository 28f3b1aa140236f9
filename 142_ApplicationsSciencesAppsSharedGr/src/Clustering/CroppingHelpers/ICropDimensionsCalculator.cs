using System.Drawing;
using System.Drawing.Printing;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    /// <summary>
    /// Works out the box to crop a grid node from an image, and how far it runs past the image.
    /// </summary>
    public interface ICropDimensionsCalculator
    {
        float SizeFactor { get; }

        Rectangle GetBoundingBox(NodePosition node);

        Margins GetOffsets(Size imageSize, Rectangle nodeBoundingBox);

        Rectangle GetNodeBoundingBoxForCropping(Rectangle nodeBoundingBox, Margins offsets);

        SizeF CorrectedNodeSize(SizeF nodeSize);
    }
}
