/*
 * Wraps a named object-model table that maps one input value to an X/Y output pair, with calls to
 * read entries, output limits and size, and to set outputs by index. Each call casts the
 * underlying object to IParameterTable1D2D and turns a COMException into a SALException. A failed
 * cast or any other exception passes through unchanged.
 */
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelTable1D2D : ObjectModelObject, ITable, IIsAvailable
    {
        public ObjectModelTable1D2D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// The index is the last parameter here but the first in the underlying call.
        /// </summary>
        public void GetEntry(out double inputValue, out double valueX, out double valueY, int index)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).GetEntry(index,out inputValue, out valueX, out valueY);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                // The COM exception text is appended to the message and not kept as the inner
                // exception, unlike in GetLimits and GetSize.
                throw new SALException("Could not get table entry at index '" + index + "'." + comException);
            }
        }

        /// <summary>
        /// Returns a separate minimum and maximum for X and for Y.
        /// </summary>
        public void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).GetLimits(out outputValueXMin, out outputValueXMax, out outputValueYMin, out outputValueYMax);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new SALException("Cannot GetLimits OM item: " + ObjectName+" due to the following exception: "+comException.Message, comException);
            }
        }

        public void SetOutputValue(int index, double valueX, double valueY)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).SetOutputValue(index, valueX, valueY);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                // Same message style as GetEntry: the exception text is appended, and no inner
                // exception is kept.
                throw new SALException("Could not set output value at index '" + index + "'." + comException);
            }
        }

        public void GetSize(out int size)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).GetSize(out size);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new SALException("Cannot GetSize OM item: " + ObjectName + " due to the following exception: " + comException.Message, comException);
            }
        }
    }
}
