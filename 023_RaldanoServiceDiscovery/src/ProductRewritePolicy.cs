namespace Raldano.ServiceDiscovery
{
    /// <summary>
    /// Determines what to do when rewriting over an existing product
    /// </summary>
    public enum ProductRewritePolicy
    {
        /// <summary>
        /// Policy to fail when rewriting over an existing product
        /// </summary>
        Fail = 0,

        /// <summary>
        /// Policy to overwrite an existing product
        /// </summary>
        Overwrite,

        /// <summary>
        /// Policy to attempt to reuse data of an existing product
        /// </summary>
        Reuse,
    }
}
