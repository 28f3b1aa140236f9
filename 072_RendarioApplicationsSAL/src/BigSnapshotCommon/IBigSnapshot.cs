namespace BigSnapshotCommon
{
    public interface IBigSnapshot
    {
        /// <summary>
        /// Initialize access to ObjectModel of server. Connect to server.
        /// </summary>
        /// <param name="instrumentServer">Reference to ObjectModelServer</param>
        /// <param name="clientDescription">Description of client - name to be visible in ObjectModel</param>
        /// <returns>Return true in case of success.</returns>
        bool InitServerConnection(Rendario.XT.Common.gen.RendarioObjectmodelObject instrumentServer, string clientDescription, string ServerID);

        /// <summary>
        /// Releses all references to ObjectModelServer (and other device references).
        /// </summary>
        void ReleaseServerConnection();

        /// <summary>
        /// Performs big snapshot with specific parameters.
        /// </summary>
        bool DoSnapshot(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int datasourceIndex, int lineIntegration, int scanInterlacing, string fileName);

        /// <summary>
        /// Abort scanning at current pixel.
        /// </summary>
        /// <returns>Return true in case of success.</returns>
        bool Abort();

        /// <summary>
        /// Stop scanning at the end of current stripe.
        /// </summary>
        void StopAtEndOfStripe();

        /// <summary>
        /// Performs partial big snaphsot.
        /// </summary>
        bool DoPartialSnapshot(int ResolutionX, int ResolutionY, int BitDepth, double DwellTime, int DatasourceIndex, string FileName, int x0, int y0, int width, int height, int lineIntegration = 1);
        /// <summary>
        /// The ref values are filled with the region the snapshot will really cover for this
        /// resolution.
        /// </summary>
        void GetActualPartialSnapshotSize(int ResolutionX, int ResolutionY, ref int x0, ref int y0, ref int width, ref int height);
    }
}
