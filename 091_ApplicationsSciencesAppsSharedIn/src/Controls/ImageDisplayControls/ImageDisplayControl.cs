/*
 * Displays the MicroscopeImage of the bound IImageDataModel as an 8-bit grey bitmap in an Image
 * stretched uniformly. Setting ImageData moves the PropertyChanged subscription from the old model
 * to the new one and redraws. Later MicroscopeImage changes on the model queue a redraw through
 * the dispatcher. ToBitmap copies the raw pixels into doubles, finds their minimum and maximum,
 * and spreads that range linearly over 0 to 255.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    /// <summary>
    /// Shows the microscope image of an image data model, stretched to fit, its grey levels spread from the image's
    /// minimum to its maximum; the image is shown again whenever the model's image changes.
    /// </summary>
    public class ImageDisplayControl : ImageDisplayControlBase
    {
        public static readonly DependencyProperty ImageDataProperty =
            DependencyProperty.Register(nameof(ImageData), typeof(IImageDataModel), typeof(ImageDisplayControl), new PropertyMetadata(null, OnImageDataChanged));

        private readonly Image _image = new Image { Stretch = Stretch.Uniform };

        public ImageDisplayControl()
        {
            Content = _image;
        }

        public IImageDataModel ImageData
        {
            get => (IImageDataModel)GetValue(ImageDataProperty);
            set => SetValue(ImageDataProperty, value);
        }

        private static void OnImageDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var display = (ImageDisplayControl)d;
            // Unsubscribing here stops a replaced model from redrawing this control and from
            // holding a reference to it through its event.
            if (e.OldValue is IImageDataModel oldModel)
            {
                oldModel.PropertyChanged -= display.OnModelPropertyChanged;
            }

            if (e.NewValue is IImageDataModel newModel)
            {
                newModel.PropertyChanged += display.OnModelPropertyChanged;
            }

            display.ShowImage();
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IImageDataModel.MicroscopeImage))
            {
                // Queued on the control's dispatcher because WPF elements such as _image may only
                // be touched on their own thread; BeginInvoke returns without waiting for the
                // redraw.
                Dispatcher.BeginInvoke(new Action(ShowImage));
            }
        }

        private void ShowImage()
        {
            // A null model, image or raw image clears the display instead of throwing.
            var raw = ImageData?.MicroscopeImage?.RawImage;
            _image.Source = raw == null ? null : ToBitmap(raw);
        }

        private static BitmapSource ToBitmap(RawImage raw)
        {
            int width = raw.Size.Width, height = raw.Size.Height;
            var values = new double[width * height];
            // Images with more than 8 bits per pixel are read as 16-bit unsigned values, others as
            // bytes; both fill the same row-major array at index y * width + x.
            if (raw.Descriptor.Bits > 8)
            {
                using (var access = raw.GetReadAccess<ushort>())
                {
                    for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        values[y * width + x] = access[y, x];
                    }
                }
            }
            else
            {
                using (var access = raw.GetReadAccess<byte>())
                {
                    for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        values[y * width + x] = access[y, x];
                    }
                }
            }

            double min = double.MaxValue, max = double.MinValue;
            foreach (var value in values)
            {
                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }

            // Linear stretch: min 100 and max 612 give a scale of 255 / 512, about 0.498, so a
            // value of 356 maps to 127. A flat image, where max equals min, gets scale 0 and shows
            // all black.
            double scale = max > min ? 255 / (max - min) : 0;
            var grey = new byte[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                grey[i] = (byte)((values[i] - min) * scale);
            }

            // 96 dpi in Gray8, with the stride equal to the width because each pixel is one byte.
            return BitmapSource.Create(width, height, 96, 96, PixelFormats.Gray8, null, grey, width);
        }
    }
}
