using IomGunRCW;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Tasks;

namespace JalsaFen.VallaRex.IOM4.Extensions
{
    public static class SourceConversions
    {
        /// <summary>
        /// The focus index control of the source's field emission gun, where the source offers one
        /// (ISource2_1, whose gun is an IFieldEmissionGun2).
        /// </summary>
        public static Result<IFieldEmissionGunFocusIndex> ToFieldEmissionGunFocusIndex(this ISource source)
        {
            var source2_1 = source.Supports<ISource2_1>();
            if (!source2_1.Succeeded)
            {
                return Result.Failed(source2_1.Message);
            }

            var gun = source2_1.Value.Gun?.Supports<IFieldEmissionGun2>();
            if (gun == null || !gun.Succeeded)
            {
                return Result.Failed(gun?.Message ?? "The source has no gun.");
            }

            return gun.Value.Focus?.Supports<IFieldEmissionGunFocusIndex>() ?? Result.Failed("The gun has no focus.");
        }
    }
}
