using BigSnapshotCommon;
using Rendario.XT.Common.gen;
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    public static class BigSnapshotFactory
    {
        public static IBigSnapshot CreateBigSnapshot(ISessionInformation sessionInfo, string dataSourceObjectName)
        {
            return new BigSnapshotPlatform(sessionInfo, dataSourceObjectName);
        }
    }

    public class BigSnapshotPlatform : IBigSnapshot
    {
        private readonly OMAcquireImageToFile acquireImageToFile;
        public BigSnapshotPlatform(ISessionInformation sessionInfo, string grabActionObjectName)
        {
            acquireImageToFile = new OMAcquireImageToFile(sessionInfo, grabActionObjectName);
        }

        /// <summary>
        /// This call blocks until partial snapshot is done.
        /// </summary>
        /// <param name="resolutionX">Width of the snapshot. Given values should be exactly one of the resolutions supported by platform.</param>
        /// <param name="resolutionY">Height of the snapshot. Given values should be exactly one of the resolutions supported by platform.</param>
        /// <param name="bitDepth">Specifies the bit depth of the scanned image</param>
        /// <param name="dwellTime">Platform specific value</param>
        /// <param name="datasourceIndex">Specifies what data source should be used for the snapshot.</param>
        /// <param name="fileName">Specifies the full path of the snapshot file.</param>
        /// <param name="x0">Left corner of the area of interest.</param>
        /// <param name="y0">Upper corner of the area of interest.</param>
        /// <param name="width">Specifies the width of the area of interest.</param>
        /// <param name="height">Specifies the height of the area of interest.</param>
        /// <param name="lineIntegration"><see cref="IBigSnapshot.DoPartialSnapshot"/></param>
        public bool DoPartialSnapshot(int resolutionX, int resolutionY, int bitDepth, double dwellTime,
                                      int datasourceIndex, string fileName, int x0, int y0,
                                      int width, int height, Int32 lineIntegration = 1)
        {
            // Tiles are capped at 2048 pixels a side; a narrower image uses its own width, so 4096
            // wide gives 2048 tiles and 1024 wide gives one 1024 tile per side.
            int tileSize = (resolutionX >= 2048) ? 2048 : resolutionX;
            // The datasourceIndex argument is not passed on; a fixed 1 goes in its place, and scan
            // interlacing is fixed at 1.
            acquireImageToFile.AcquirePartialImageToFile(resolutionX, resolutionY, bitDepth, dwellTime,
                    1, lineIntegration, 1, fileName,
                    x0, y0, width, height, tileSize, tileSize);
            // Always reports success; failures show only as exceptions from the acquire call.
            return true;
        }

        /// <summary>
        /// Leaves the area of interest exactly as passed in.
        /// </summary>
        public void GetActualPartialSnapshotSize(int resolutionX, int resolutionY,
            ref int x0, ref int y0, ref int width, ref int height)
        {
        }

        /// <summary>
        /// Always reports success without using its arguments; the connection is made in the
        /// constructor.
        /// </summary>
        public bool InitServerConnection(RendarioObjectmodelObject instrumentServer, string clientDescription,
            string serverId)
        {
            return true;
        }

        public void ReleaseServerConnection()
        {
        }

        public bool DoSnapshot(int resolutionX, int resolutionY, int bitDepth, double dwellTime,
            int datasourceIndex, int lineIntegration, int scanInterlacing, string fileName)
        {
            // Same tile rule as the partial snapshot: 2048 pixels at most, else the full width,
            // used for both tile width and height.
            int tileSize = (resolutionX >= 2048) ? 2048 : resolutionX;
            // The datasourceIndex argument is not passed on; a fixed 1 goes in its place.
            acquireImageToFile.AcquireImageToFile(resolutionX, resolutionY, bitDepth, dwellTime,
                1, lineIntegration, scanInterlacing, fileName, tileSize, tileSize);
            return true;
        }

        public bool Abort()
        {
            acquireImageToFile.Abort();
            return true;
        }

        public void StopAtEndOfStripe()
        {
            // There is no stop at the end of a stripe, so this aborts the acquisition at once.
            Abort();
        }
    }
}
