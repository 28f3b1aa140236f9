/*
 * Wraps a lookup table that maps one input value to an X and Y output pair in the object model.
 * Each member casts the wrapped object to IParameterTable1D2D, forwards the call and turns a
 * COMException into SALException. GetLimits and GetSize keep the COM exception as inner exception,
 * while GetEntry and SetOutputValue append its text to the message.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Class encapsulating the underlying OM object
    /// </summary>
    public class ObjectModelTable1D2D : ObjectModelObject, ITable, IIsAvailable
    {
        public ObjectModelTable1D2D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Index comes last here but first in the object-model call; input, X and Y are returned
        /// through out parameters.
        /// </summary>
        public void GetEntry(out double inputValue, out double valueX, out double valueY, Int32 index)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D2D)this.OMObject).GetEntry(index, out inputValue, out valueX, out valueY);
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Could not get table entry at index '{0}'.", index) + e);
            }
        }

        /// <summary>
        /// Returns separate minimum and maximum bounds for the X and Y outputs.
        /// </summary>
        public void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D2D)this.OMObject).GetLimits(out outputValueXMin, out outputValueXMax, out outputValueYMin, out outputValueYMax);
            }
            catch (COMException e)
            {
                throw new SALException("Cannot GetLimits OM item: " + this.ObjectName + " due to the following exception: " + e.Message, e);
            }
        }

        /// <summary>
        /// Sets both outputs of one entry in a single call; the input value is not changed.
        /// </summary>
        public void SetOutputValue(Int32 index, double valueX, double valueY)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D2D)this.OMObject).SetOutputValue(index, valueX, valueY);
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Could not set output value at index '{0}'.", index) + e);
            }
        }

        /// <summary>
        /// Returns the number of entries through size; failures name the object by ObjectName.
        /// </summary>
        public void GetSize(out int size)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D2D)this.OMObject).GetSize(out size);
            }
            catch (COMException e)
            {
                throw new SALException("Cannot GetSize OM item: " + this.ObjectName + " due to the following exception: " + e.Message, e);
            }
        }
    }
}
