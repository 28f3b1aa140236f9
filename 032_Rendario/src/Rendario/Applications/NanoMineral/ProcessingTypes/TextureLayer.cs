using System.Collections.Concurrent;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// A grey layer drawn under the minerals: BSE, spectral match, count rate or a mineral
    /// property. One instance per name, so layers compare by reference.
    /// </summary>
    public sealed class TextureLayer
    {
        private static readonly ConcurrentDictionary<string, TextureLayer> Layers = new ConcurrentDictionary<string, TextureLayer>();

        private TextureLayer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static TextureLayer Bse { get; } = GetOrCreate("BSE");
        public static TextureLayer SpectralMatch { get; } = GetOrCreate("SpectralMatch");
        public static TextureLayer CountRate { get; } = GetOrCreate("CountRate");

        public static TextureLayer GetOrCreate(string name) => Layers.GetOrAdd(name, n => new TextureLayer(n));

        /// <summary>
        /// The layer of a custom mineral property.
        /// </summary>
        public static TextureLayer GetOrCreate(Rendario.Applications.NanoMineral.BasicTypes.PropertyDescriptorId property) => GetOrCreate(property.AsUniqueString);

        public override string ToString() => Name;
    }
}
