/*
 * Wraps an object model lookup table whose entries map one input value to an X and Y output pair.
 * Calls are forwarded to IParameterTable1D2D by index, with GetLimits reporting separate X and Y
 * ranges. Each COM failure becomes a SALException.
 */
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelTable1D2D : ObjectModelObject, ITable, IIsAvailable
    {
        public ObjectModelTable1D2D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Outputs come first and the index last, reversed from the object model's GetEntry.
        /// </summary>
        public void GetEntry(out double inputValue, out double valueX, out double valueY, int index)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).GetEntry(index, out inputValue, out valueX, out valueY);
            }
            catch (COMException ex)
            {

                // The full COM exception text is appended to the message, and no inner exception
                // is kept.
                throw new SALException("Could not get table entry at index '" +
                                       index + "'." + ex.ToString());
            }
        }

        /// <summary>
        /// Returns four bounds in order: X minimum, X maximum, Y minimum, Y maximum.
        /// </summary>
        public void GetLimits(
            out double outputValueXMin,
            out double outputValueXMax,
            out double outputValueYMin,
            out double outputValueYMax)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).GetLimits(
                    out outputValueXMin,
                    out outputValueXMax,
                    out outputValueYMin,
                    out outputValueYMax);
            }
            catch (COMException ex)
            {
                throw new SALException("Cannot GetLimits OM item: " + ObjectName + " due to the following exception: " +
                                       ex.Message, ex);
            }
        }

        /// <summary>
        /// Sets both outputs of the entry at index in a single object model call.
        /// </summary>
        public void SetOutputValue(int index, double valueX, double valueY)
        {
            try
            {
                ((IParameterTable1D2D)OMObject).SetOutputValue(index, valueX, valueY);
            }
            catch (COMException ex)
            {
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
                // Unlike GetEntry and SetOutputValue, this method and GetLimits keep the COM
                // exception as inner exception.
                throw new SALException("Cannot GetSize OM item: " + ObjectName + " due to the following exception: " +
                                       ex.Message, ex);
            }
        }
    }
}
