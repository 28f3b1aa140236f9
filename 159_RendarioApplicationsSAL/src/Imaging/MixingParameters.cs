/*
 * Adapts an instrument mix-parameters object to the IMixParameters interface. Scalar properties
 * pass straight through, and the mix type is translated between two enums. Per-source colors,
 * inversion and ratio are read and written by index. Colors cross the boundary through
 * ColorHelper, which swaps red and blue so System.Drawing ARGB values and the instrument's BGR
 * layout line up. Every get or set goes to the wrapped object, and nothing is cached here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    public class MixParameters : IMixParameters
    {
        private readonly Rendario.XT.Instrument.gen.MixParameters mixParameters;

        public MixParameters(Rendario.XT.Instrument.gen.MixParameters mixParameters)
        {
            this.mixParameters = mixParameters;
        }

        #region IMixParameters Members

        public bool UpdateData
        {
            get { return mixParameters.UpdateData; }
            set { mixParameters.UpdateData = value; }
        }

        public int CoupleRatios
        {
            get { return mixParameters.CoupleRatios; }
            set { mixParameters.CoupleRatios = value; }
        }

        public int Sources
        {
            get { return mixParameters.Sources; }
            set { mixParameters.Sources = value; }
        }

        /// <summary>
        /// Three named cases map one to one. Any other instrument value reads as Segmentation, and
        /// any other SAL value is written as Segmentation.
        /// </summary>
        public MixType MixType
        {
            get
            {
                switch (mixParameters.Type)
                {
                    case enMixType.enMixType_Mix:
                        return MixType.Mix;
                    case enMixType.enMixType_Time:
                        return MixType.Time;
                    default:
                        return MixType.Segmentation;
                }
            }
            set
            {
                switch (value)
                {
                    case MixType.Mix:
                        mixParameters.Type = enMixType.enMixType_Mix;
                        break;
                    case MixType.Time:
                        mixParameters.Type = enMixType.enMixType_Time;
                        break;
                    default:
                        mixParameters.Type = enMixType.enMixType_Segmentation;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a new list on every get, with one entry per index from 0 to Sources minus 1.
        /// Edits to the returned items change nothing until the list is assigned back. Inversion is
        /// true only when the stored flag is exactly 1.
        /// </summary>
        public IList<MixSource> MixSources
        {
            get
            {
                List<MixSource> list = new List<MixSource>();
                for (int i = 0; i < Sources; i++)
                {
                    list.Add(new MixSource
                                                {
                                                    Black = Color.FromArgb(ColorHelper.ConvertBgrToRgb(mixParameters.get_SourceColorBlack(i))),
                                                    White = Color.FromArgb(ColorHelper.ConvertBgrToRgb(mixParameters.get_SourceColorWhite(i))),
                                                    Inversion = mixParameters.get_SourceInverted(i) == 1,
                                                    Ratio = mixParameters.get_SourceRatio(i)
                                                });
                }
                return list;
            }
            // Writes items to indices 0, 1, 2 and so on in enumeration order, and does not change
            // Sources.
            set
            {
                int index = 0;
                foreach (MixSource source in value)
                {
                    mixParameters.set_SourceColorBlack(index, ColorHelper.ConvertRgbToBgr(source.Black.ToArgb()));
                    mixParameters.set_SourceColorWhite(index, ColorHelper.ConvertRgbToBgr(source.White.ToArgb()));
                    mixParameters.set_SourceInverted(index, source.Inversion ? 1 : 0);
                    mixParameters.set_SourceRatio(index, source.Ratio);
                    index++;
                }
            }
        }

        #endregion
    }

    public static class ColorHelper
    {
        /// <summary>
        /// Swaps the lowest byte and the third byte and leaves the other two (alpha in an ARGB int)
        /// alone, so 0x11223344 becomes 0x11443322. The array is put in little-endian order first
        /// so that index 0 is always the lowest byte, and it is restored before converting back.
        /// </summary>
        private static int swapRedAndBlueByte(int color)
        {
            byte[] bytes = BitConverter.GetBytes(color);

            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            byte r = bytes[2];
            byte b = bytes[0];

            bytes[2] = b;
            bytes[0] = r;

            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return BitConverter.ToInt32(bytes, 0);
        }


        /// <summary>
        /// Both directions share the same swap, because swapping twice gives back the original
        /// value.
        /// </summary>
        public static int ConvertRgbToBgr(int rgbColor)
        {
            return swapRedAndBlueByte(rgbColor);
        }

        public static int ConvertBgrToRgb(int bgrColor)
        {
            return swapRedAndBlueByte(bgrColor);
        }
    }
}
