using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Rendario.Imaging;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// An image with the microscope's state when it was taken and data that tasks attach to it. Disposing it disposes its raw image.
    /// </summary>
    [DataContract]
    public class MicroscopeImage : IImageStatisticsInput, ISeriesDataDescription, ISharedResourceOwnership, IDisposable
    {
        public MicroscopeImage()
        {
        }

        public MicroscopeImage(RawImage rawImage)
        {
            RawImage = rawImage;
        }

        public RawImage RawImage { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public MicroscopeData MicroscopeData { get; set; } = new MicroscopeData();

        MicroscopeData ISeriesDataDescription.Data => MicroscopeData;

        [DataMember]
        public IDictionary<string, object> CustomData { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// Keeps the defocus applied during the acquisition in the custom data ("AppliedDefocus").
        /// </summary>
        public void SetAppliedDefocus(double defocus)
        {
            (CustomData ?? (CustomData = new Dictionary<string, object>()))["AppliedDefocus"] = defocus;
        }

        public void SetCustomData(string key, object value)
        {
            (CustomData ?? (CustomData = new Dictionary<string, object>()))[key] = value;
        }

        /// <summary>
        /// Keeps the area of the image that a template is cut from in the custom data ("TemplateImageDataArea").
        /// </summary>
        public void SetTemplateImageDataArea(Rectangle area)
        {
            SetCustomData("TemplateImageDataArea", area);
        }

        /// <summary>
        /// The area set by <see cref="SetTemplateImageDataArea"/>; null where none was set.
        /// </summary>
        public Rectangle? GetTemplateImageDataArea()
        {
            return CustomData != null && CustomData.TryGetValue("TemplateImageDataArea", out var area) ? area as Rectangle? : null;
        }

        /// <summary>
        /// The statistics of the image's pixels.
        /// </summary>
        public ImageStatistics Statistics => new ImageStatistics(RawImage);

        /// <summary>
        /// The size of the raw image; empty while there is none.
        /// </summary>
        public Size Size => RawImage?.Size ?? Size.Empty;

        [DataMember]
        public Rectangle? StatisticsArea { get; set; }

        [DataMember]
        public bool AutoStatisticsCalculation { get; set; } = true;

        /// <summary>
        /// The transformation from the image's pixels to physical coordinates; null while the image has none.
        /// </summary>
        [DataMember]
        public PhysicalTransformation? ReferenceTransformation { get; set; }

        /// <summary>
        /// The physical pixel size and origin of the image; null while the image has none.
        /// </summary>
        [DataMember]
        public SpatialScale? SpatialScale { get; set; }

        /// <summary>
        /// The scale of the image's pixel values; null while the image has none.
        /// </summary>
        [DataMember]
        public IntensityScale? IntensityScale { get; set; }

        /// <summary>
        /// The image size that <see cref="SpatialScale"/> was calibrated for.
        /// </summary>
        [DataMember]
        public Size CalibrationImageSize { get; set; }

        /// <summary>
        /// Frees the pixels, unless owners still hold the image: then the last owner's release frees them.
        /// </summary>
        public void Dispose()
        {
            lock (Owners)
            {
                if (Owners.Count > 0)
                {
                    return;
                }
            }

            RawImage?.Dispose();
        }

        // Made on first use: a data contract read back runs no field initializers.
        private HashSet<string> _owners;

        private HashSet<string> Owners => System.Threading.LazyInitializer.EnsureInitialized(ref _owners);

        public void AddOwner(string id)
        {
            lock (Owners)
            {
                Owners.Add(id);
            }
        }

        /// <summary>
        /// The image is disposed when its last owner releases it.
        /// </summary>
        public void ReleaseOwner(string id)
        {
            lock (Owners)
            {
                if (!Owners.Remove(id) || Owners.Count > 0)
                {
                    return;
                }
            }

            Dispose();
        }
    }
}
