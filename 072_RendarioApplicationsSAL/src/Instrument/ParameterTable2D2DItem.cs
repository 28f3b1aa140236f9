using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.XT.Common.gen;


namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Parameter Item system shared memory.
    /// </summary>
    internal class ParameterTable2D2DItem :
       ObjectModelObject,
       IParameterTable2D2DItem
    {
        /// <summary>
        /// Locates the table by name within the session.
        /// </summary>
        public ParameterTable2D2DItem(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        /// <summary>
        /// Wraps an object model object the caller already holds.
        /// </summary>
        public ParameterTable2D2DItem(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }
        /// <summary>
        /// Store value pair into the table
        /// </summary>
        /// <param name="indexI">Integer index of the i value.</param>
        /// <param name="indexJ">Integer index of the j value.</param>
        /// <param name="outputValueX">Output value of X.</param>
        /// <param name="outputValueY">Output value of Y.</param>
        public void SetOutputValue(int indexI, int indexJ, double outputValueX, double outputValueY)
        {
            // Only COMException is wrapped. Any other exception passes through unchanged.
            try
            {
                // Both indices go to the table without any range check here, so a bad index fails
                // there.
                this.GetOMObject<ParameterTable2D2D>().SetOutputValue(indexI, indexJ, outputValueX, outputValueY);
            }
            catch (COMException e)
            {
                // The message carries the item name, and the original COMException is kept as the
                // inner exception.
                throw new SALException(string.Format("Cannot SetOutputValue OM item: {0} due to the following exception: {1}", this.ObjectName, e.Message), e);
            }
        }
        /// <summary>
        /// Input/output limits for table lookup.
        /// </summary>
        /// <param name="outputValueXMin">Minimum output value of X.</param>
        /// <param name="outputValueXMax">Maximum output value of X.</param>
        /// <param name="outputValueYMin">Minimum output value of Y.</param>
        /// <param name="outputValueYMax">Maximum output value of Y.</param>
        public void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax)
        {
            // When a COMException is thrown, it is wrapped and the out values are never used.
            try
            {
                // All four limits come from a single call to the table.
                this.GetOMObject<ParameterTable2D2D>().GetLimits(out outputValueXMin, out outputValueXMax, out outputValueYMin, out outputValueYMax);
            }
            catch (COMException e)
            {
                // The message carries the item name, and the original exception is kept as the
                // inner exception.
                throw new SALException(string.Format("Cannot GetLimits OM item: {0} due to the following exception: {1}", this.ObjectName, e.Message), e);
            }
        }
        /// <summary>
        /// Simplified method to get the index in the table corresponding to the input value.
        /// </summary>
        /// <param name="inputValueI">Input data value.</param>
        /// <param name="indexI">Integer index corresponding to input value.</param>
        public void GetIndexI(double inputValueI, out int indexI)
        {
            // Only COMException is wrapped. Any other exception passes through unchanged.
            try
            {
                // The input goes by ref because the table signature asks for it, and only the
                // local copy is passed, so the caller's value is never changed.
                this.GetOMObject<ParameterTable2D2D>().GetIndexI(ref inputValueI, out indexI);
            }
            catch (COMException e)
            {
                // The message carries the item name, and the original exception is kept as the
                // inner exception.
                throw new SALException(string.Format("Cannot GetIndexI OM item: {0} due to the following exception: {1}", this.ObjectName, e.Message), e);
            }
        }

    }
}
