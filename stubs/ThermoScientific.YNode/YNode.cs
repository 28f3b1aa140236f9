// Stand-in for the outside YNode library that the service discovery's product registration reads
// its YAML files with: a node of a YamlDotNet document, reached by key, read as text, as a list or
// as the YamlDotNet node itself. Written from its callers; YamlDotNet does the parsing.
using System.Collections.Generic;
using System.Linq;
using YamlDotNet.RepresentationModel;

namespace ThermoScientific.YNode
{
    public class YNode
    {
        private YNode(string key, YamlNode value, YNode parent)
        {
            Key = key;
            ValueAsYamlNode = value;
            Parent = parent;
        }

        /// <summary>The key under which this node stands in its parent mapping; null for a list item or the root.</summary>
        public string Key { get; }

        public YNode Parent { get; }

        public YamlNode ValueAsYamlNode { get; }

        public string ValueAsText => (ValueAsYamlNode as YamlScalarNode)?.Value;

        /// <summary>The entries of a mapping, each with its key, or the items of a sequence.</summary>
        public IList<YNode> ValueAsList
        {
            get
            {
                switch (ValueAsYamlNode)
                {
                    case YamlMappingNode mapping:
                        return mapping.Children.Select(entry => new YNode(((YamlScalarNode)entry.Key).Value, entry.Value, this)).ToList();
                    case YamlSequenceNode sequence:
                        return sequence.Children.Select(item => new YNode(null, item, this)).ToList();
                    default:
                        return new List<YNode>();
                }
            }
        }

        public YNode this[string key]
        {
            get
            {
                YNode child = null;
                if (!TryGetChildNode(key, ref child))
                {
                    throw new KeyNotFoundException($"The YAML node '{Key}' has no child '{key}'.");
                }
                return child;
            }
        }

        public bool TryGetChildNode(string key, ref YNode child)
        {
            if (ValueAsYamlNode is YamlMappingNode mapping && mapping.Children.TryGetValue(new YamlScalarNode(key), out var value))
            {
                child = new YNode(key, value, this);
                return true;
            }
            return false;
        }

        public static YNode CreateFromYamlNode(YamlNode node, YNode parent)
        {
            return new YNode(null, node, parent);
        }
    }
}
