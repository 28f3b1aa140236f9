namespace Raldano.ServiceDiscovery
{
    /// <summary>
    /// Product installation type
    /// </summary>
    public enum ProductInstallationType
    {
        /// <summary>
        /// Test environmentproduct will be installed in
        /// </summary>
        Test = 0,

        /// <summary>
        /// Developer environmentproduct will be installed in
        /// </summary>
        Developer,

        /// <summary>
        /// Production environmentproduct will be installed in
        /// </summary>
        Production,
    }
}
