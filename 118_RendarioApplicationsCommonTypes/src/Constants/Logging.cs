/*
 * Exposes one static, writable string value to code in this assembly.
 */
namespace Rendario.Applications.Common.Types.Constants
{
    internal static class Logging
    {
        #region Fields

        public static string LogOriginator = "JalsaFenCommon.Types";

        #endregion
    }
}
