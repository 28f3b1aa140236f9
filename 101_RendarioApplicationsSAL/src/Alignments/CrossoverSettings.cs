/*
 * Reads and writes the dwell and the three-part resolution of a crossover scan through the object
 * model's ICrossoverScanSettings interface. GetOMObject resolves that interface from the session
 * and object name given to the base constructor. Each getter and setter catches a COMException and
 * throws a SALException in its place. That message names the failed operation and appends the COM
 * message, so callers only have to handle one exception type.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Alignments
{
    internal class CrossoverSettings : ObjectModelObject, ICrossoverSettings
    {
        public CrossoverSettings(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #region ICrossoverSettings

        public double Dwell
        {
            get
            {
                // Filled by the out parameter, and returned only when GetDwell does not throw,
                // because the catch block always throws.
                double value;
                try
                {
                    GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().GetDwell(out value);
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException("Cannot get Crossover Settings Dwell. Exception:" + e.Message);
                }
                return value;
            }
            set
            {
                try
                {
                    GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().SetDwell(value);
                }
                catch(System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException("Cannot set Crossover Settings Dwell. Exception:" + e.Message);
                }
            }
        }

        public SharedDataTypes.CrossoverScanResolution Resolution
        {
            get
            {
                try 
                {
                    int width,
                    height,
                    depth;

                    // Width, height and depth come back as separate out integers and are packed
                    // into a CrossoverScanResolution in that order. The setter below unpacks the
                    // same three fields in the same order, so a value read and written back is
                    // passed through unchanged.
                    GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().GetResolution(out width, out height, out depth);
                    return new SharedDataTypes.CrossoverScanResolution(width, height, depth);
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException("Cannot get Crossover Settings Resolution. Exception:" + e.Message);
                }
            }
            set
            {
                try
                {
                    GetOMObject<XT.Instrument.gen.ICrossoverScanSettings>().SetResolution(value.Width,
                        value.Height,
                        value.Depth);
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException("Cannot set Crossover Settings Resolution. Exception:" + e.Message);
                }
                                               
            }
        }
        #endregion
    }
}
