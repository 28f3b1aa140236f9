/*
 * Accesses a field emission source's gun lens through its Feg1 alignments, packing main and fine
 * index into one GunlensSetting as main plus fine tenths. Without IFeg1SourceAlignments, reads
 * give an empty GunLens, and writes or fine-availability probes throw SourceException. Writes are
 * verified by reading them back, and the fine-availability probe relies on that check.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using IomGunRCW;
using ISource = IomGunRCW.ISource;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Interfaces;

namespace JalsaFen.VallaRex.IOM4.Pillar.GunLensInteractor
{
    public class GunLensInteractorForIOMSource : GunLensInteractorBase<ISource>
    {
        public GunLensInteractorForIOMSource(ISource source, IDisposeStack disposeStack, IPlatformAccess platformAccess)
            : base(source, disposeStack, platformAccess)
        {
        }

        IFieldEmissionSourceAlignments IOMFieldEmissionSourceAlignments
            => IOMFieldEmissionSource.As<IFieldEmissionSourceAlignments>().ThrowWhenNull();

        IFeg1SourceAlignments IOMFeg1SourceAlignments
            => IOMFieldEmissionSourceAlignments.As<IFeg1SourceAlignments>();

        bool Has_Feg1SourceAlignments => IOMFeg1SourceAlignments != null;

        /// <summary>
        /// Unpacks the setting: for 3.7, MainIndex is floor(3.7) = 3 and FineIndex is (int)(37) %
        /// 10 = 7.
        /// </summary>
        protected override GunLens GetGunLens()
        {
            if (!Has_Feg1SourceAlignments)
            {
                return new GunLens();
            }

            var feg1Index = IOMFeg1SourceAlignments.GunlensSetting;
            return new GunLens
            {
                MainIndex= (int)Math.Floor((decimal)feg1Index),
                FineIndex = (int)((decimal)feg1Index * 10) % 10
            };
        }

        /// <summary>
        /// Only fine indexes 0 to 9 round-trip. A fine index of 12 is written as 3.2, reads back as
        /// 2 and throws, after the source value has already changed.
        /// </summary>
        protected override void SetGunLens(GunLens gunlens)
        {
            if (!Has_Feg1SourceAlignments)
            {
                throw new SourceException("Not supported.");
            }

            var main = gunlens.MainIndex;

            // A mod of 10 here because the input value is zero index based.
            var fine = (gunlens.FineIndex % 10) / 10.0;
            var value = main + fine;

            IOMFeg1SourceAlignments.GunlensSetting = value;

            var result = GetGunLens();
            if (result.FineIndex != gunlens.FineIndex)
            {
                throw new SourceException("Setting gun lens fine index is not supported.");
            }
        }

        protected override bool IsFineGunLensAvailable()
        {
            if (!Has_Feg1SourceAlignments)
            {
                throw new SourceException("Not supported.");
            }

            var originalValue = GetGunLens();
            if (originalValue.FineIndex > 0)
            {
                return true;
            }

            try
            {
                // Probes by writing fine index 1. This is reached only when the current fine index
                // is 0, and SetGunLens throws SourceException if the 1 does not read back.
                SetGunLens(new GunLens(originalValue.MainIndex, originalValue.FineIndex + 1));
                return true;
            }
            catch (SourceException)
            {
                return false;
            }
            finally
            {
                // Runs on both outcomes, so the original main and fine index are written back
                // before the result is returned.
                SetGunLens(originalValue);
            }
        }
    }
}
