using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// An atlas: the overview of a grid, made of tiles, that screening starts from.
    /// </summary>
    public interface IAtlas
    {
        /// <summary>
        /// Whether the atlas was acquired in STEM (true) or TEM mode.
        /// </summary>
        bool IsStem { get; }
        IEnumerable<ITile> Tiles { get; }

        /// <summary>
        /// The nodes (grid squares) of all tiles.
        /// </summary>
        IEnumerable<INode> Nodes { get; }

        /// <summary>
        /// The tile that the atlas alignment measures on, once one is chosen.
        /// </summary>
        int? AlignmentTileId { get; set; }

        /// <summary>
        /// How the atlas lies on the sample now, when it has been aligned.
        /// </summary>
        IAlignmentTransformation AtlasAlignmentTransformation { get; set; }

        Optics OpticsSettings { get; }
        Acquisition AcquisitionSettings { get; }
        string OutputFolder { get; }

        /// <summary>
        /// The higher-magnification image kept for refining the alignment, or null.
        /// </summary>
        MicroscopeImage GetHighLmAlignmentImage();

        IEnumerable<INodeCategory> NodeCategories { get; }
        INode FindNode(int nodeId);
        void SetNodeCategory(INode node, int categoryId, bool isRepresentative, double[] featureVector);
        void SelectCategory(int categoryId);
        void ResetNodeCategories();

        /// <summary>
        /// Runs a set of changes to the atlas as one.
        /// </summary>
        void Transaction(Action changes);
    }
}
