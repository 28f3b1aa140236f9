/*
 * A serializable tile layer in the project tree, with members ordered as declared and unknown
 * elements kept in ExtensionData. FriendlyName gives the last path part of DisplayName.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Rendario.Applications.Perseus.Project")]
    public class TileLayer : ILayer, IExtensibleDataObject
    {
        #region properties
        [DataMember(Order = 1)]
        public Guid Guid { get; set; }

        [DataMember(Name = "displayName", Order = 2)]
        public string DisplayName { get; set; }

        [DataMember(Name = "visible", Order = 3)]
        public bool Visible { get; set; }

        [DataMember(Name = "pluginGuid", Order = 4)]
        public Guid PluginGuid { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        public string FriendlyName
        {
            get
            {
                var indexOne = DisplayName.LastIndexOf('\\');
                var indexTwo = DisplayName.LastIndexOf('/');

                // A separator found only at index 0 still returns the whole name, so "\site" stays
                // "\site". DisplayName must not be null.
                if (indexTwo <= 0 && indexOne <= 0)
                {
                    return DisplayName;
                }

                // Cuts after the later of the two separator kinds, so "maps\run1/area2" gives
                // "area2".
                return DisplayName.Substring(Math.Max(indexTwo, indexOne) + 1);
            }
        }
    }
}
