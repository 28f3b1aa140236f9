/*
 * Lists the scan resolutions offered by the object model, giving their count and each one by
 * zero-based index as a ScanResolution of width and height. COMExceptions are rethrown as
 * SALBeamsException.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMObjectBeamScanningResolutions : ObjectModelObject
    {
        #region Constructors/Destructor/releated methods

        public OMObjectBeamScanningResolutions(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        #endregion

        #region Methods/Functions
        public int GetNumberOfResolutions()
        {
            try
            {
                int resCount = ((Rendario.XT.Instrument.gen.IResolutions)OMObject).Count;
                // The count is logged as a property get before being returned.
                LogObjectModelPropertyGet("Count", resCount.ToString());
                return resCount;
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
                // Callers use zero-based indices and the collection is one-based, so index 0 reads
                // item 1; the error message shows the one-based number.
                int resolutionIndex = index + 1;

                try
                {
                    var res = ((Rendario.XT.Instrument.gen.IResolutions)OMObject)[resolutionIndex];

                    var width = res.Width;
                    var height = res.Height;

                    return new ScanResolution(width, height);
                }
                catch (COMException ex)
                {
                    throw new SALBeamsException(string.Format("Cannot get resolution with index {0}", resolutionIndex), ex);
                }
            }
        }
        #endregion
    }
}
