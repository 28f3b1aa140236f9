/*
 * Loads a project description from its XML file with DataContractSerializer and then picks out the
 * tile layers that hold EDS data. Create checks the path and deserializes through a resolver that
 * turns unrecognized layer types into UnknownLayer. It then records the folder the file came from
 * in ProjectPath. GetEdsLayers walks the layer-group tree depth-first and first takes the layers
 * marked with the legacy plugin GUID. Only when there are none does it ask IMapsProjectHelper
 * whether each layer's X-ray data file exists under ProjectPath, so that second check needs
 * ProjectPath to be set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using CommonServiceLocator;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// ReadObject in Create checks the root element against the contract name set here, not against
    /// the class name.
    /// </summary>
    [DataContract(Name = "PerseusProject", Namespace = "http://schemas.datacontract.org/2004/07/Rendario.Applications.Perseus.Project")]

    public class MapsProjectInfo
    {
        #region internal
        protected class MapsDataContractResolver : DataContractResolver
        {
            /// <summary>
            /// Used only when the normal resolver can't place a type name. An unrecognized layer
            /// becomes UnknownLayer, while groups and opened records resolve to their own types.
            /// </summary>
            private readonly Dictionary<Type, Type> _unknownTypes = new Dictionary<Type, Type>
            {
                {typeof (ILayer), typeof (UnknownLayer)},
                {typeof (LayerGroup), typeof (LayerGroup)},
                {typeof(ProjectOpenedRecord), typeof(ProjectOpenedRecord)}
            };

            public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
            {
                // Writing uses the default resolution; passing null keeps the known-type resolver
                // from calling back into this one.
                return knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);
            }

            public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
            {
                var type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
                if (type != null || declaredType == null)
                    return type;

                // A declared type missing from the map leaves type null, so the serializer reports
                // the name as unresolvable.
                _unknownTypes.TryGetValue(declaredType, out type);
                return type;
            }
        }
        #endregion

        #region properties
        public static string ProjectDataFileName = "MapsProject.xml";

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "guid")]
        public Guid Guid { get; set; }

        [DataMember]
        public List<ProjectOpenedRecord> History { get; set; }

        [DataMember]
        public List<LayerGroup> LayerGroups { get; set; }

        /// <summary>
        /// A layer whose PluginGuid equals this value counts as a legacy EDS layer in
        /// LoadLegacyEdsLayers.
        /// </summary>
        private static Guid EdsPluginGuid = new Guid("726782a4-563b-40ed-9c4c-0365b69fdfbc");

        public string ProjectPath { get; set; }

        /// <summary>
        /// Resolved from the service locator on every access rather than cached.
        /// </summary>
        private IMapsProjectHelper mapsProjectHelper => ServiceLocator.Current.GetInstance<IMapsProjectHelper>();
        #endregion
        #region Get EDS Layers

        public IEnumerable<TileLayer> GetEdsLayers()
        {
            var tileLayers = FindAllTileLayersInProject(LayerGroups);
            // Both loaders are lazy iterators over their own copy of the list. Any() runs the
            // legacy one once, and the returned sequence is evaluated again each time the caller
            // enumerates it, including the new loader's file checks.
            var edsLayers = LoadLegacyEdsLayers(tileLayers.ToList());

            if (!edsLayers.Any())
            {
                edsLayers = LoadNewEdsLayers(tileLayers.ToList());
            }

            return edsLayers;
        }

        private IEnumerable<TileLayer> FindAllTileLayersInProject(IEnumerable<LayerGroup> layerGroups)
        {
            var tileLayers = new List<TileLayer>();
            foreach (var layerGroup in layerGroups)
            {
                RecursivelyFindAllTileLayers(tileLayers, layerGroup);
            }

            return tileLayers;
        }

        private void RecursivelyFindAllTileLayers(List<TileLayer> tileLayers, LayerGroup layerGroup)
        {
            // Layers that are neither tile layers nor groups, such as UnknownLayer, are skipped,
            // and tile layers are added in tree order.
            foreach (var layer in layerGroup.Layers)
            {
                var tileLayer = layer as TileLayer;
                if (tileLayer != null)
                    tileLayers.Add(tileLayer);

                var newLayerGroup = layer as LayerGroup;
                if (newLayerGroup != null)
                    RecursivelyFindAllTileLayers(tileLayers, newLayerGroup);
            }
        }

        /// <summary>
        /// Starting with EDAX Maps 3.2, the layer GUID matches the directory name
        /// </summary>
        /// <param name="tileLayers"></param>
        /// <returns></returns>
        private IEnumerable<TileLayer> LoadNewEdsLayers(List<TileLayer> tileLayers)
        {
            foreach (var tile in tileLayers)
            {
                // The file check is made per layer against the folder in ProjectPath; a null or
                // empty ProjectPath yields no layers.
                if (mapsProjectHelper.XrayDataExistsForLayer(tile.Guid, ProjectPath))
                {
                    yield return tile;
                }
            }
        }

        /// <summary>
        /// EDAX Maps older than 3.2 had a singular EDS plugin guid
        /// Layers in the project are marked as EDS are parsed as EDS, just legacy EDS
        /// </summary>
        /// <param name="tileLayers"></param>
        /// <returns></returns>
        private IEnumerable<TileLayer> LoadLegacyEdsLayers(List<TileLayer> tileLayers)
        {
            foreach (var tile in tileLayers)
            {
                if (tile.PluginGuid == EdsPluginGuid)
                {
                    yield return tile;
                }
            }
        }
        #endregion

        public static bool IsMapsProject(string path)
        {
            // A path with no extension is taken as the project folder and must contain the XML
            // file, so "D:\proj" checks for "D:\proj\MapsProject.xml". A path with an extension
            // only needs an exact, case-sensitive file-name match and is not checked on disk. A
            // folder name containing a dot is treated as a file path.
            if (string.IsNullOrEmpty(Path.GetExtension(path)))
            {
                return File.Exists(Path.Combine(path, ProjectDataFileName));
            }
            else
            {
                return Path.GetFileName(path) == ProjectDataFileName;
            }
        }

        /// <summary>
        ///     Loads a MapsProjectInfo from xml file
        /// </summary>
        /// <param name="xmlPath">This can either be a directory, or the path to the xml file.</param>
        public static MapsProjectInfo Create(string xmlPath)
        {
            if (!IsMapsProject(xmlPath))
            {
                return null;
            }

            var filePath = string.IsNullOrEmpty(Path.GetExtension(xmlPath)) ?
                Path.Combine(xmlPath, ProjectDataFileName) : xmlPath;
            
            MapsProjectInfo project;
            using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.SequentialScan))
            {
                using (var reader = XmlDictionaryReader.CreateTextReader(file, new XmlDictionaryReaderQuotas()))
                {
                    // The arguments give no extra known types and no item limit. Extension data is
                    // kept in IExtensibleDataObject members, object references are not preserved,
                    // there is no surrogate, and the fallback resolver is used.
                    var serializer = new DataContractSerializer(typeof (MapsProjectInfo), null/*knownTypes*/, int.MaxValue, false, false, null, new MapsDataContractResolver() );
                    // Passing true makes ReadObject verify the root element's name and namespace
                    // before reading.
                    project = (MapsProjectInfo)serializer.ReadObject(reader, true);

                    project.ProjectPath = Path.GetDirectoryName(filePath);
                }
            }

            return project;
        }
    }
}
