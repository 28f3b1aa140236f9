/*
 * Translates instrument-layer enums and objects into their SAL counterparts and back. Filter types
 * and get-image validation modes are mapped by switch statements, and unmatched values fall back
 * to None or STRICT. MixParameters wraps an instrument mix-parameter object and forwards each
 * property to it, converting the mix type and the per-source colors between the two
 * representations.
 */
using System.Collections.Generic;
using Common.Metadata.Enums;
using Rendario.Applications.SAL.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Maps in both directions; an unmatched value on either side becomes None, so Average, Median
    /// and None survive a round trip.
    /// </summary>
    public class ConvertFilterType
    {
        public static FilterType ConvertToSALType(xTInstrument.enFilterType ft)
        {
            switch (ft)
            {
                case xTInstrument.enFilterType.mf_Average:
                    return FilterType.Average;

                case xTInstrument.enFilterType.mf_Median:
                    return FilterType.Median;

                case xTInstrument.enFilterType.mf_None:
                default:
                    return FilterType.None;
            }
        }

        public static xTInstrument.enFilterType ConvertToInstrumentType(FilterType ft)
        {
            switch (ft)
            {
                case FilterType.Average:
                    return xTInstrument.enFilterType.mf_Average;

                case FilterType.Median:
                    return xTInstrument.enFilterType.mf_Median;

                case FilterType.None:
                default:
                    return xTInstrument.enFilterType.mf_None;
            }
        }
    }

    /// <summary>
    /// Maps in one direction only: REUSE_1 and RESHOW go to their namesakes, and every other value
    /// goes to STRICT.
    /// </summary>
    public class ConvertGetImageValidation
    {
        public static LibCompositeImage.enGetImageValidation ConvertToInstrumentType(GetImageValidation val)
        {
            switch (val)
            {
                case GetImageValidation.iGIV_STRICT:
                    return LibCompositeImage.enGetImageValidation.iGIV_STRICT;

                case GetImageValidation.iGIV_REUSE_1:
                    return LibCompositeImage.enGetImageValidation.iGIV_REUSE_1;

                case GetImageValidation.iGIV_RESHOW:
                    return LibCompositeImage.enGetImageValidation.iGIV_RESHOW;

                default:
                    return LibCompositeImage.enGetImageValidation.iGIV_STRICT;
            }
        }
    }

    /// <summary>
    /// Holds no state of its own apart from the wrapped object; each getter reads it and each
    /// setter writes it at once.
    /// </summary>
    public class MixParameters : IMixParameters
    {
        xTInstrument.MixParameters mixParameters;

        public MixParameters(xTInstrument.MixParameters mixParameters)
        {
            this.mixParameters = mixParameters;
        }
        
        public bool UpdateData
        {
            get { return this.mixParameters.UpdateData; }
            set { this.mixParameters.UpdateData = value; }
        }

        public int CoupleRatios
        {
            get { return this.mixParameters.CoupleRatios; }
            set { this.mixParameters.CoupleRatios = value; }
        }

        public int Sources
        {
            get { return this.mixParameters.Sources; }
            set { this.mixParameters.Sources = value; }
        }

        /// <summary>
        /// An unknown instrument type reads as Single, and an unknown SAL type is written as
        /// mTC_Single.
        /// </summary>
        public MixType MixType
        {
            get 
            {
                switch (this.mixParameters.Type)
                {
                    case xTInstrument.enMixType.mTC_Add:
                        return MixType.Add;

                    case xTInstrument.enMixType.mTC_Mix:
                        return MixType.Mix;

                    case xTInstrument.enMixType.mTC_Single:
                    default:
                        return MixType.Single;
                }
            }
            set
            {
                switch (value)
                {
                    case MixType.Add:
                        this.mixParameters.Type = xTInstrument.enMixType.mTC_Add;
                        break;

                    case MixType.Mix:
                        this.mixParameters.Type = xTInstrument.enMixType.mTC_Mix;
                        break;

                    case MixType.Single:
                    default:
                        this.mixParameters.Type = xTInstrument.enMixType.mTC_Single;
                        break;
                }
            }
        }

        /// <summary>
        /// The getter builds a new list of Sources entries, indexed 0 to Sources - 1, on each call,
        /// so editing the returned list changes nothing until the list is assigned back.
        /// </summary>
        public IList<MixSource> MixSources
        {
            get
            {
                var sources = new List<MixSource>();
                for (var i = 0; i < this.Sources; i++)
                {
                    // The instrument stores colors as BGR, which are converted to RGB before
                    // Color.FromArgb. An inverted flag reads as true only when it is exactly 1.
                    sources.Add(new MixSource
                    {
                        Black = System.Drawing.Color.FromArgb(ColorHelper.ConvertBgrToRgb(this.mixParameters.get_SourceColorBlack(i))),
                        White = System.Drawing.Color.FromArgb(ColorHelper.ConvertBgrToRgb(this.mixParameters.get_SourceColorWhite(i))),
                        Inversion = this.mixParameters.get_SourceInverted(i) == 1,
                        Ratio = this.mixParameters.get_SourceRatio(i)
                    });
                }
                return sources;
            }
            // Writes entries at indices 0 upward in list order but leaves Sources unchanged. For
            // example, assigning two sources while Sources is 3 leaves index 2 as it was.
            set
            {
                var i = 0;
                foreach (var source in value)
                {
                    this.mixParameters.set_SourceColorBlack(i, ColorHelper.ConvertRgbToBgr(source.Black.ToArgb()));
                    this.mixParameters.set_SourceColorWhite(i, ColorHelper.ConvertRgbToBgr(source.White.ToArgb()));
                    this.mixParameters.set_SourceInverted(i, source.Inversion ? 1 : 0);
                    this.mixParameters.set_SourceRatio(i, source.Ratio);
                    i++;
                }
            }
        }
    }
}
