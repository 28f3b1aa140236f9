/*
 * Wraps a named object-model table with one input and one output, so callers can read entries by
 * index, find the index for an input value, read the output limits and set output values. Each
 * call casts the underlying object to a table interface and turns a COMException into a
 * SALException. Other exceptions, including a failed cast, pass through unchanged.
 */
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelTable1D1D : ObjectModelObject, IParameterTable1D1DItem, IIsAvailable
    {
        public ObjectModelTable1D1D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// The argument order differs from the underlying call: the index comes last here but first
        /// there.
        /// </summary>
        public void GetEntry(out double inputValue, out double outputValue, int index)
        {
            try
            {
                ((IParameterTable1D1D)this.OMObject).GetEntry(index, out inputValue, out outputValue);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                // The COM exception is appended to the message as text, not attached as the inner
                // exception.
                throw new SALException("Could not get table entry at index '" + index + "'." + comException);
            }
        }

        public void GetIndex(double inputValue, out int index)
        {
            try
            {
                // The index must be assigned before it can be passed by ref; the call then
                // overwrites it.
                index = 0;
                ((IParameterTable1D1D)this.OMObject).GetIndex(ref inputValue, ref index);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                // Because inputValue was passed by ref, the message shows whatever value the call
                // left in it.
                throw new SALException("Could not get table entry at inputValue '" + inputValue + "'." + comException);
            }
        }

        public void GetLimits(out double outputValueMin, out double outputValueMax)
        {
            try
            {
                ((IParameterTable1D1D)this.OMObject).GetLimits(out outputValueMin, out outputValueMax);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                // The message shows the underlying object's ToString, not ObjectName.
                throw new SALException("Could not get limits entry for object model object '" + OMObject + "'." + comException);
            }
        }

        public void SetOutputValue(int index, double outputValue)
        {
            try
            {
                ((IParameterTable1D1D)this.OMObject).SetOutputValue(index, outputValue);
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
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
                // Unlike the other methods here, this keeps the COM exception as the inner
                // exception and names the object by ObjectName.
                throw new SALException("Cannot GetSize OM item: " + ObjectName + " due to the following exception: " + comException.Message, comException);
            }
        }

    }
}
