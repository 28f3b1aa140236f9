// Class of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.SharedDataTypes
{
    /// <summary>The image the fluorescence microscope's camera makes: its size in pixels and its depth in bits.</summary>
    public class FluorescenceMicroscopeImageSettings
    {
        public FluorescenceMicroscopeImageSettings(int width, int height, int depthInRealBits)
        {
            this.Width = width;
            this.Height = height;
            this.DepthInRealBits = depthInRealBits;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int DepthInRealBits { get; private set; }
    }
}
