/*
 * Accesses the gun lens of an ISource2_1 source through its gun's focus index, which holds coarse
 * and fine values directly, so MainIndex maps to Coarse and FineIndex to Fine without packing.
 */
using Rendario.Applications.Common.Omp.Interface;
using IomGunRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.VallaRex.Interfaces;

namespace JalsaFen.VallaRex.IOM4.Pillar.GunLensInteractor
{
    public class GunLensInteractorForIOMSource2_1
        : GunLensInteractorBase<ISource2_1>
    {
        public GunLensInteractorForIOMSource2_1(ISource2_1 source, IDisposeStack disposeStack, IPlatformAccess platformAccess)
            : base(source, disposeStack, platformAccess)
        {
        }

        /// <summary>
        /// Each access casts the gun and its focus again, and ThrowWhenNull guards against either
        /// one lacking the expected interface.
        /// </summary>
        IFieldEmissionGun2 IOMFieldEmissionGun
            => Source.Gun.As<IFieldEmissionGun2>().ThrowWhenNull();

        IFieldEmissionGunFocusIndex IOMFieldEmissionGunFocusIndex
            => IOMFieldEmissionGun.Focus.As<IFieldEmissionGunFocusIndex>().ThrowWhenNull();

        protected override GunLens GetGunLens()
        {
            var gunlens = IOMFieldEmissionGunFocusIndex.FocusIndex;
            return new GunLens { MainIndex = gunlens.Coarse, FineIndex = gunlens.Fine };
        }

        protected override void SetGunLens(GunLens gunlens)
        {
            // Setting waits for focusing to finish before returning, so a following GetGunLens
            // reads the updated index.
            IOMFieldEmissionGunFocusIndex.StartFocusing(new FegFocusIndex { Coarse = gunlens.MainIndex, Fine = gunlens.FineIndex });
            IOMFieldEmissionGunFocusIndex.WaitForFocused();
        }

        /// <summary>
        /// Fine steps are reported as available without probing, because this focus index always
        /// carries a separate fine value.
        /// </summary>
        protected override bool IsFineGunLensAvailable()
        {
            return true;
        }
    }
}
