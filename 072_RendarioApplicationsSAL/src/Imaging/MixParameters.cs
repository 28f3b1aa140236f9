/*
 * Adapts the instrument's generated mix-parameter object to IMixParameters, reading and writing
 * straight through to the wrapped object, so nothing is cached here. Mix types are translated
 * between the two enums, and per-source settings appear as a list of MixSource built from parallel
 * arrays indexed by source number, with colors converted between stored BGR values and
 * System.Drawing ARGB values.
 */
using Rendario.XT.Instrument.gen;
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.SAL.Imaging
{
    public class MixParameters : IMixParameters
    {
        private Rendario.XT.Instrument.gen.MixParameters mixParameters;
        public MixParameters(Rendario.XT.Instrument.gen.MixParameters mixParameters)
        {
            this.mixParameters = mixParameters;
        }

        public bool UpdateData
        {
            get => mixParameters.UpdateData;
            set => mixParameters.UpdateData = value;
        }

        public int CoupleRatios
        {
            get => mixParameters.CoupleRatios;
            set => mixParameters.CoupleRatios = value;
        }

        public int Sources
        {
            get => mixParameters.Sources;
            set => mixParameters.Sources = value;
        }

        /// <summary>
        /// Any instrument mix type other than Add or Replace reads as Average, and the setter
        /// writes Average for any value other than Add or Replace.
        /// </summary>
        public MixType MixType
        {
            get
            {
                switch (mixParameters.Type)
                {
                    case enMixType.enMixType_Add:
                        return MixType.Add;
                    case enMixType.enMixType_Replace:
                        return MixType.Replace;
                    case enMixType.enMixType_Average:
                    default:
                        return MixType.Average;
                }
            }
            set
            {
                switch (value)
                {
                    case MixType.Add:
                        mixParameters.Type = enMixType.enMixType_Add;
                        break;
                    case MixType.Replace:
                        mixParameters.Type = enMixType.enMixType_Replace;
                        break;
                    case MixType.Average:
                    default:
                        mixParameters.Type = enMixType.enMixType_Average;
                        break;
                }
            }
        }

        /// <summary>
        /// Each get builds a fresh list, so editing a returned MixSource does not reach the
        /// instrument; the list has to be assigned back.
        /// </summary>
        public IList<MixSource> MixSources
        {
            get
            {
                List<MixSource> mixSources = new List<MixSource>();
                // Reads entries 0 to Sources-1 from each array, re-reading Sources through the
                // property on every pass.
                for (int source = 0; source < Sources; ++source)
                {
                    // Stored colors are swapped into ARGB order, so a stored 0x000000FF yields
                    // 0x00FF0000, which is red with the alpha taken from the stored top byte;
                    // Inversion is true only for a stored 1.
                    mixSources.Add(
                        new MixSource
                        {
                            Black = Color.FromArgb(ColorHelper.ConvertBgrToRgb(mixParameters.SourceColorBlack[source])),
                            White = Color.FromArgb(ColorHelper.ConvertBgrToRgb(mixParameters.SourceColorWhite[source])),
                            Inversion = mixParameters.SourceInverted[source] == 1,
                            Ratio = mixParameters.SourceRatio[source],
                        });
                }
                return mixSources;
            }
            set
            {
                // Writes by position from index 0 and leaves Sources unchanged, so a list of
                // another length does not change how many sources are read back.
                int index = 0;
                foreach (MixSource mixSource in value)
                {
                    // ToArgb gives 0xAARRGGBB, which the swap turns into 0xAABBGGRR; pure red
                    // 0xFFFF0000 is stored as 0xFF0000FF.
                    mixParameters.SourceColorBlack[index] = ColorHelper.ConvertRgbToBgr(mixSource.Black.ToArgb());
                    mixParameters.SourceColorWhite[index] = ColorHelper.ConvertRgbToBgr(mixSource.White.ToArgb());
                    mixParameters.SourceInverted[index] = mixSource.Inversion ? 1 : 0;
                    mixParameters.SourceRatio[index] = mixSource.Ratio;
                    ++index;
                }
            }
        }
    }
}
