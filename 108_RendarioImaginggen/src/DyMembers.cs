using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    ///<summary>Coordinates of a point in an image.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct ImagePoint
    {
        ///<summary>Horizontal coordinate.</summary>
        public int x;

        ///<summary>Vertical coordinate.</summary>
        public int y;
    }

    ///<summary>Width and height dimensions.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct ImageSize
    {
        ///<summary>Horizontal size.</summary>
        public int cx;

        ///<summary>Vertical size.</summary>
        public int cy;
    }

    ///<summary>Rectangular area of an image.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct ImageRect
    {
        ///<summary>Left bound.</summary>
        public int left;
        
        ///<summary>Top bound.</summary>
        public int top;
        
        ///<summary>Right bound.</summary>
        public int right;
        
        ///<summary>Bottom bound.</summary>
        public int bottom;
    }
}
