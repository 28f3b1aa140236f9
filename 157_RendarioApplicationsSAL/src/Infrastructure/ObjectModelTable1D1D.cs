/*
 * Wraps a one-input, one-output lookup table of the object model. Each member casts the wrapped
 * object to the table interface, forwards the call, and turns a COMException into SALException.
 * Entry, index and output-value methods append the COM exception text to the message, while
 * GetSize passes it as inner exception instead.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Class encapsulating the underlying OM object
    /// </summary>
    public class ObjectModelTable1D1D : ObjectModelObject, IParameterTable1D1DItem, IIsAvailable
    {
        public ObjectModelTable1D1D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// The index comes last here but first in the object-model call; both values come back
        /// through out parameters.
        /// </summary>
        public void GetEntry(out double inputValue, out double outputValue, Int32 index)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D1D)this.OMObject).GetEntry(index, out inputValue, out outputValue);
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Could not get table entry at index '{0}'.", index) + e);
            }
        }

        public void GetIndex(double inputValue, out Int32 index)
        {
            try
            {
                // The index is passed by ref, so it must hold a value before the call; 0 is that
                // starting value.
                index = 0;
                ((Rendario.XT.Common.gen.IParameterTable1D1D)this.OMObject).GetIndex(ref inputValue, ref index);
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Could not get table entry at inputValue '{0}'.", inputValue) + e);
            }
        }

        /// <summary>
        /// Returns the lowest and highest output values the table allows; the error message names
        /// the wrapped object-model object.
        /// </summary>
        public void GetLimits(out double outputValueMin, out double outputValueMax)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D1D)this.OMObject).GetLimits(out outputValueMin, out outputValueMax);
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Could not get limits entry for object model object '{0}'.", this.OMObject) + e);
            }
        }

        /// <summary>
        /// Replaces only the output at the given index; the input value of that entry is left
        /// unchanged.
        /// </summary>
        public void SetOutputValue(Int32 index, double outputValue)
        {
            try
            {
                ((Rendario.XT.Common.gen.IParameterTable1D1D)this.OMObject).SetOutputValue(index, outputValue);
            }
            catch (COMException e)
            {
                throw new SALException(string.Format("Could not set output value at index '{0}'.", index) + e);
            }
        }

        /// <summary>
        /// Unlike the other members, the COM exception is kept as inner exception and the message
        /// names the object by ObjectName.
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
