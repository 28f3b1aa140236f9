/*
 * Lists the scan resolutions the instrument offers, with a logged count and zero-based access that
 * returns each entry as SAL's ScanResolution.
 */
using Rendario.Applications.SAL.Infrastructure;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamScanningResolutions : ObjectModelObject
    {
        public OMObjectBeamScanningResolutions(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public int GetNumberOfResolutions()
        {
            try
            {
                int count = ((xTInstrument.IResolutions)OMObject).Count;

                LogObjectModelPropertyGet("Count", count.ToString());

                return count;
            }
            catch (COMException ex)
            {
                throw new SALBeamsException("Cannot get the number of resolutions", ex);
            }
        }

        public ScanResolution this[int index]
        {
            get
            {
                // Instrument indices start at 1, so index 0 reads entry 1, and error messages name
                // the one-based index.
                int instrumentIndex = index + 1;
                try
                {
                    // Only width and height are copied into the new ScanResolution.
                    xTInstrument.ScanResolution instrumentResolution = ((xTInstrument.IResolutions)OMObject)[instrumentIndex];

                    int width = instrumentResolution.Width;
                    int height = instrumentResolution.Height;

                    var resolution = new ScanResolution(width, height);

                    return resolution;
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException(string.Format("Cannot get resolution with index {0}", instrumentIndex), ex);
                }
            }
        }
    }
}
