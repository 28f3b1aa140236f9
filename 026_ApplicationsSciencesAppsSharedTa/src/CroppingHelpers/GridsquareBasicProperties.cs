/*
 * Holds a node's id, rotation and size as one immutable value, set only through the constructor.
 */
using System.Drawing;

namespace Applications.SciencesAppsShared.Tasks.Clustering.CroppingHelpers
{
    public struct GridsquareBasicProperties
    {
        public double Rotation { get; }
        public SizeF Size { get; }
        public int NodeId { get; }

        public GridsquareBasicProperties(int nodeId, double rotation, SizeF size)
        {
            Rotation = rotation; 
            Size = size;
            NodeId = nodeId;
        }
    }
}
