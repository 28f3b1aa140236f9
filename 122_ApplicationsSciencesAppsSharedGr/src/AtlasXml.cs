using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening;
using Applications.SciencesAppsShared.Types.AtlasAlignment;
using Rendario.Imaging.IO;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// The atlas of a session as it is kept in XML: its tiles with their nodes, the node categories,
    /// the alignment tile and the high-magnification alignment image.
    /// </summary>
    public class AtlasXml : IAtlas
    {
        private readonly object transactionLock = new object();

        public bool IsStem { get; set; }

        [XmlArray("Tiles"), XmlArrayItem("Tile")]
        public List<TileXml> TileList { get; set; } = new List<TileXml>();

        [XmlArray("NodeCategories"), XmlArrayItem("NodeCategory")]
        public List<NodeCategoryXml> NodeCategoryList { get; set; } = new List<NodeCategoryXml>();

        public int? AlignmentTileId { get; set; }

        public string HighLmAlignmentImageFilePath { get; set; }

        public string OutputFolder { get; set; }

        // The settings objects carry interfaces and read-only members that XML serialization cannot write; they are kept with the atlas in memory.
        [XmlIgnore]
        public Optics OpticsSettings { get; set; }

        [XmlIgnore]
        public Acquisition AcquisitionSettings { get; set; }

        [XmlIgnore]
        public IAlignmentTransformation AtlasAlignmentTransformation { get; set; }

        IEnumerable<ITile> IAtlas.Tiles => TileList;

        [XmlIgnore]
        public IEnumerable<INode> Nodes => TileList.SelectMany(t => t.NodeList).GroupBy(n => n.Id).Select(g => g.First());

        IEnumerable<INodeCategory> IAtlas.NodeCategories => NodeCategoryList;

        public MicroscopeImage GetHighLmAlignmentImage() =>
            string.IsNullOrEmpty(HighLmAlignmentImageFilePath) ? null : new MicroscopeImage(ImageFileReader.Load(HighLmAlignmentImageFilePath));

        public INode FindNode(int nodeId) => Nodes.FirstOrDefault(n => n.Id == nodeId);

        /// <summary>
        /// Puts the node (every copy of it on the tiles) in the category, which is made when it is new.
        /// </summary>
        public void SetNodeCategory(INode node, int categoryId, bool isRepresentative, double[] featureVector)
        {
            foreach (var copy in TileList.SelectMany(t => t.NodeList).Where(n => n.Id == node.Id))
            {
                copy.CategoryId = categoryId;
                copy.IsRepresentative = isRepresentative;
                copy.FeatureVector = featureVector;
            }

            if (NodeCategoryList.All(c => c.CategoryId != categoryId))
            {
                NodeCategoryList.Add(new NodeCategoryXml { CategoryId = categoryId });
            }

            foreach (var category in NodeCategoryList)
            {
                category.NrOfNodes = Nodes.Count(n => ((NodeXml)n).CategoryId == category.CategoryId);
            }
        }

        public void SelectCategory(int categoryId)
        {
            var category = NodeCategoryList.FirstOrDefault(c => c.CategoryId == categoryId);
            if (category != null)
            {
                category.IsSelected = true;
            }
        }

        public void ResetNodeCategories()
        {
            NodeCategoryList.Clear();
            foreach (var node in TileList.SelectMany(t => t.NodeList))
            {
                node.CategoryId = null;
                node.IsRepresentative = false;
                node.FeatureVector = null;
            }
        }

        /// <summary>
        /// Runs the changes one transaction at a time.
        /// </summary>
        public void Transaction(Action changes)
        {
            lock (transactionLock)
            {
                changes();
            }
        }
    }
}
