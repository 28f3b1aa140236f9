/*
 * Wraps a 2D-to-2D parameter table on the platform. It sets an X/Y output pair at a cell, reads
 * the X and Y output limits, and maps an input value to a row index. Each method fetches the
 * platform table object, forwards the call, and turns COM failures into SALException naming the
 * item and the COM message with the original kept as inner exception. Other exception types pass
 * through unchanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using XTC = Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Instrument
{
    class ParameterTable2D2DItem : ObjectModelObject, IParameterTable2D2DItem
    {

        public ParameterTable2D2DItem(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }

        public ParameterTable2D2DItem(object objectModelObject, string objectName) : base(objectModelObject, objectName) { }

        #region IParameterTable2D2DItem Members
        public void SetOutputValue(int indexI, int indexJ, double outputValueX, double outputValueY)
        {

            try
            { GetOMObject<XTC.ParameterTable2D2D>().SetOutputValue(indexI, indexJ, outputValueX, outputValueY); }
            catch (System.Runtime.InteropServices.COMException e)
            { throw new SALException($"Cannot SetOutputValue OM item: {ObjectName} due to the following exception: {e.Message}", e); }
        }

        /// <summary>
        /// The platform call assigns all four out values. If it throws, the method leaves through
        /// the exception, so callers never see unset values.
        /// </summary>
        public void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax)
        {
            try
            { GetOMObject<XTC.ParameterTable2D2D>().GetLimits(out outputValueXMin, out outputValueXMax, out outputValueYMin, out outputValueYMax); }
            catch (System.Runtime.InteropServices.COMException e)
            { throw new SALException($"Cannot GetLimits OM item: {ObjectName} due to the following exception: {e.Message}", e); }
        }

        /// <summary>
        /// inputValueI is passed by ref as the platform signature needs; it is this method's own
        /// copy, so the caller's variable is unaffected.
        /// </summary>
        public void GetIndexI(double inputValueI, out int indexI)
        {
            try
            { GetOMObject<XTC.ParameterTable2D2D>().GetIndexI(ref inputValueI, out indexI); }
            catch (System.Runtime.InteropServices.COMException e)
            { throw new SALException($"Cannot GetIndexI OM item: {ObjectName} due to the following exception: {e.Message}", e); }
        }

        #endregion IParameterTable2D2DItem Members
    }
}
