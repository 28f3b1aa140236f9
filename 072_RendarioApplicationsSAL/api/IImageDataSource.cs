// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Linq;
using System.Drawing;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;
using System.Windows;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using AdornedImage = Rendario.Imaging.AdornedImage;
using RawImage = Rendario.Imaging.RawImage;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageDataSource, ImageDataSourceBase.</summary>
    public interface IImageDataSource
    {
        double Gain { get; set; }
        BeamType GetImagingSourceType();
        ImageDataSourceState GetState();
        ILut LUT { get; }
        IMixParameters MixParameters { get; }
        double Offset { get; set; }
        void StartAcquiring();
        event EventHandler<EventArgs<ImageDataSourceState>> StateChanged;
        void StopAcquiring();
    }
}
