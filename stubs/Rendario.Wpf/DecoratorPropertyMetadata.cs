// Stand-in for Rendario.Wpf.DisplayControls.Common.DecoratorPropertyMetadata of the host's WPF
// library: metadata of a graphic's property, whose change redraws the graphic.
using System.Windows;

namespace Rendario.Wpf.DisplayControls.Common
{
    public class DecoratorPropertyMetadata : FrameworkPropertyMetadata
    {
        public DecoratorPropertyMetadata(object defaultValue, FrameworkPropertyMetadataOptions flags)
            : base(defaultValue, flags | FrameworkPropertyMetadataOptions.AffectsRender)
        {
        }
    }
}
