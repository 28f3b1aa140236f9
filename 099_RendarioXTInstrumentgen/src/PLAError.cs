/*
 * Result codes where E_OK is 0 and each listed failure is negative, so testing for less than zero
 * separates success from every error here.
 */
namespace Rendario.XT.Instrument.gen
{
    public enum PLAError
    {
        E_OK = 0,
        E_ATTACH = -1,
        E_DETACH = -2,
        E_CONFLICT = -3,
        E_ALREADY_ATTACHED = -4,
        E_ALREADY_DETACHED = -5,
        E_INVALID_PLA_TYPE = -6,
        E_ACCESSORY_NOT_LOADED = -7,
        E_INVALID_HOLDER = -8,
        E_HOLDER_LOADED = -9,
        E_HOLDER_UNLOADED = -10,
        E_MANUAL_MODE = -11,
        E_MANUAL_MODE_NOT_ALLOWED = -12,
        E_NOT_FREE_LOADER = -13
    }
}
