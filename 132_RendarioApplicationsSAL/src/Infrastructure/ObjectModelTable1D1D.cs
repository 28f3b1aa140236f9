/*
 * Adapts a lookup table with one input and one output from the object model to the SAL table
 * interface. Each method casts the base class's resolved object to the table interface and
 * forwards the call, with arguments reordered to the object model's order. COM failures are
 * rethrown as SALException.
 */
using System;
using System.Runtime.InteropServices;
using RENDARIO = Common;

namespace Rendario.Applications.SAL.Infrastructure
{

  public class ObjectModelTable1D1D : ObjectModelObject, IParameterTable1D1DItem, IIsAvailable
  {

    #region constructors

    public ObjectModelTable1D1D(ISessionInformation sessionInfo, string objectName)
      : base(sessionInfo, objectName)
    {
    }

    #endregion

    #region methods

    /// <summary>
    /// The object model takes the index first and returns the input and output through out
    /// parameters.
    /// </summary>
    public void GetEntry(out Double inputValue, out Double outputValue, Int32 index)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D1D)OMObject;
        item.GetEntry(index, out inputValue, out outputValue);
      }
      catch (COMException ex)
      {
        throw new SALException($"Could not get table entry at index '{index}'." + ex);
      }
    }

    /// <summary>
    /// index starts at 0 because it is passed by ref. inputValue is this method's own copy, so any
    /// change the object model makes to it never reaches the caller.
    /// </summary>
    public void GetIndex(double inputValue, out Int32 index)
    {
      RENDARIO.IParameterTable1D1D item;
      index = 0;
      try
      {
        item = (RENDARIO.IParameterTable1D1D)OMObject;
        item.GetIndex(ref inputValue, ref index);
      }
      catch (COMException ex)
      {
        throw new SALException($"Could not get table entry at inputValue '{inputValue}'." + ex);
      }
    }

    /// <summary>
    /// Returns only the output range; the object model fills both bounds.
    /// </summary>
    public void GetLimits(out Double outputValueMin, out Double outputValueMax)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D1D)OMObject;
        item.GetLimits(out outputValueMin, out outputValueMax);
      }
      catch (COMException ex)
      {
        throw new SALException($"Could not get limits entry for object model object '{OMObject}'." + ex);
      }
    }

    /// <summary>
    /// Writes only the output at index; no input value is passed.
    /// </summary>
    public void SetOutputValue(Int32 index, Double outputValue)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D1D)OMObject;
        item.SetOutputValue(index, outputValue);
      }
      catch (COMException ex)
      {
        throw new SALException($"Could not set output value at index '{index}'." + ex);
      }
    }

    public void GetSize(out Int32 size)
    {
      try
      {
        var item = (RENDARIO.IParameterTable1D2D)OMObject;
        item.GetSize(out size);
      }
      catch (COMException e)
      {
        throw new SALException("Cannot GetSize OM item: " + this.ObjectName + " due to the following exception: " + e.Message, e);
      }
    }

    #endregion
  }
}
