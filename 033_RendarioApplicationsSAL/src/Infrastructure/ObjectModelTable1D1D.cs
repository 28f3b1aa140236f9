/*
 * Wraps a one-input, one-output object model lookup table. It forwards entry, index, limit and
 * output-value calls to the object model and turns COM failures into SALException. Entries are
 * addressed by integer index: GetIndex finds the index for an input value, and SetOutputValue
 * changes the output at an index.
 */
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelTable1D1D : ObjectModelObject, IParameterTable1D1DItem, IIsAvailable
    {
        public ObjectModelTable1D1D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// The out parameters come before the index here, the reverse of the object model's
        /// GetEntry, which takes the index first.
        /// </summary>
        public void GetEntry(out double inputValue, out double outputValue, int index)
        {
            try
            {
                ((IParameterTable1D1D)OMObject).GetEntry(index, out inputValue, out outputValue);
            }
            catch (COMException ex)
            {
                // The COM exception text is appended to the message instead of being kept as inner
                // exception.
                throw new SALException("Could not get table entry at index '" +
                                       index + "'." + ex.ToString());
            }
        }

        public void GetIndex(double inputValue, out int index)
        {
            // The object model call takes both arguments by ref, which needs index definitely
            // assigned first. Because inputValue is this method's own copy, any change the call
            // makes to it does not reach the caller.
            index = 0;
            try
            {
                ((IParameterTable1D1D)OMObject).GetIndex(ref inputValue, ref index);
            }
            catch (COMException ex)
            {
                throw new SALException("Could not get table entry at inputValue '" +
                                       inputValue + "'." + ex.ToString());
            }
        }

        public void GetLimits(out double outputValueMin, out double outputValueMax)
        {
            try
            {
                ((IParameterTable1D1D)OMObject).GetLimits(out outputValueMin, out outputValueMax);
            }
            catch (COMException ex)
            {
                // Concatenating OMObject uses its ToString, so the message shows whatever that
                // object reports about itself.
                throw new SALException("Could not get limits entry for object model object '"
                                       + OMObject + "'." + ex.ToString());
            }
        }

        public void SetOutputValue(int index, double outputValue)
        {
            try
            {
                ((IParameterTable1D1D)OMObject).SetOutputValue(index, outputValue);
            }
            catch (COMException ex)
            {
                // As with GetEntry, the COM details travel only as text appended to the message.
                throw new SALException("Could not set output value at index '" +
                                       index + "'." + ex.ToString());
            }
        }

        public void GetSize(out int size)
        {
            try
            {
                ((IParameterTable1D2D) OMObject).GetSize(out size);
            }
            catch (COMException ex)
            {
                // This path keeps the COM exception as inner exception and puts only its Message
                // in the text.
                throw new SALException("Cannot GetSize OM item: " + ObjectName + " due to the following exception: " +
                                       ex.Message, ex);
            }
        }
    }
}
