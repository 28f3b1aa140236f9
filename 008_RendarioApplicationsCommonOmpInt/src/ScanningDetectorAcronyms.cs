/*
 * Holds compile-time string constants naming generic scanning detector types, so callers share one
 * spelling for each identifier.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Acronyms that identify generic scanning detector types.
    /// </summary>
    public static class ScanningDetectorAcronyms
    {
        public const string Haadf = "HAADF";
        public const string Bf = "BF";
        public const string Df2 = "DF2";
        public const string Df4 = "DF4";
        /// <summary>
        /// Values here contain a hyphen, which the constant names leave out.
        /// </summary>
        public const string Bfs = "BF-S";
        public const string Dfs = "DF-S";
        public const string Dfi = "DF-I";
        public const string Dfo = "DF-O";
    }
}
