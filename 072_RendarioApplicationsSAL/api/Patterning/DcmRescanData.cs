// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>A rescan image taken during drift-corrected milling, with where in the pattern it was taken.</summary>
    public class DcmRescanData
    {
        public DcmRescanData(RawImage image, int subpatternIndex, int repeatCycle, int subindex, int index)
        {
            this.Image = image;
            this.SubpatternIndex = subpatternIndex;
            this.RepeatCycle = repeatCycle;
            this.Subindex = subindex;
            this.Index = index;
        }

        public RawImage Image { get; private set; }

        public int SubpatternIndex { get; private set; }

        public int RepeatCycle { get; private set; }

        public int Subindex { get; private set; }

        public int Index { get; private set; }
    }
}
