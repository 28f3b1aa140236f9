/*
 * Lists entrance aperture kinds, numbered from one.
 */
namespace Rendario.SharedObjects
{
    public enum EntranceApertureType
    {
        /// <summary>
        /// Zero, the enum default, matches no member.
        /// </summary>
        Circular = 1,
        Mask,
    }
}
