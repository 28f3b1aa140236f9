// Stand-in for PyramidRenderer's ChannelParameters: how one grey channel is coloured when blended.
namespace PyramidRenderer
{
    public class ChannelParameters
    {
        public bool IsVisible { get; set; }
        public bool IsAdditive { get; set; }
        public RgbaFloat Color { get; set; }
        public bool ZeroIsTransparent { get; set; }
    }
}
