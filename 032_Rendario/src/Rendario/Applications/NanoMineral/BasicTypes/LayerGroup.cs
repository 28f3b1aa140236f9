/*
 * Holds a named group of layers that can be shown or hidden together. Its Layers list can contain
 * further groups as well as tile layers, forming the tree that the project loader walks
 * depth-first to collect tile layers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// A collection of Layers that can be organized together.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Rendario.Applications.Perseus.Project")]
    [KnownType(typeof(TileLayer))]
    [KnownType(typeof(LayerGroup))]
    public class LayerGroup : ILayer, IExtensibleDataObject
    {
        #region properties
        /// <summary>
        /// Layer types not covered by the KnownType list come back through the project resolver as
        /// UnknownLayer.
        /// </summary>
        [DataMember]
        public List<ILayer> Layers { get; set; }

        [DataMember]
        public Guid Guid { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "visible")]
        public bool Visible { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }
}
