// Stand-in for AdornedImage of the outside Rendario imaging library: an image together with the memento it was taken with and its metadata.
using System;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public class AdornedImage : IDisposable, IMicroscopeImageQuantified
    {
        public AdornedImage(RawImage image, Memento context)
            : this(image, context, null, null)
        {
        }

        public AdornedImage(RawImage image, Memento context, IMetadataQuantified metadata, string contextAsString)
        {
            Image = image ?? throw new ArgumentNullException(nameof(image));
            Context = context;
            Metadata = metadata;
            ContextAsString = contextAsString;
        }

        public RawImage Image { get; set; }

        public Memento Context { get; }

        public Memento Memento => Context;

        public IMetadataQuantified Metadata { get; set; }

        public string ContextAsString { get; }

        /// <summary>The metadata as the microscope's INI text: the context string it was taken with.</summary>
        public string MetadataAsINI => ContextAsString;

        public bool IsValidRendarioImage { get; set; }

        public void Dispose()
        {
            Image.Dispose();
        }
    }
}
